/*
 * Tip reminding the user to spend unassigned skill points when the company has the skill tree
 * enabled.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class TipSkillTree : Tip
    {
        public TipSkillTree()
        {
            Title = "Skill Tree";
            Action1Text = "Assign";
        }

        public override void Action1()
        {
            Navigation.NavigateToSkillsTree();
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            if(!GlobalData.Instance.CurrentCompany.EnableSkillTree)
            {
                return false;
            }
            // Fetched from the server only after the enable check passes.
            WSGetSkillTreeResult skillTree = SoapClient.GetSkillTree(AccessParams, CurrentCompany.Id);
            if (skillTree.RemainingPoints == 0)
            {
                return false;
            }
            var plurial = "skillpoint";
            // Example: 1 point gives 1 unassigned skillpoint and 3 points give 3 unassigned
            // skillpoints, with the number in bold tags.
            if(skillTree.RemainingPoints > 1)
            {
                plurial += "s";
            }
            Description = $"You have <bold>{skillTree.RemainingPoints}</bold> unassigned {plurial}";
            return true;
        }
    }
}
