/*
 * Tip for a company that has active jobs but has not yet completed one, linking to its pending
 * jobs.
 */
namespace BrariTec.Client
{
    public class TipFirstJob : Tip
    {
        public TipFirstJob()
        {
            Title = "Pending Jobs";
            Action1Text = "Pending Jobs";
        }

        public override void Action1()
        {
            Navigation.NavigateToMyMissions();
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {

            // The description is set before the show decision, so it is rewritten even when the
            // tip ends up hidden.
            var activeCount = GlobalData.Instance.CurrentCompanyData.NumberOfActivesMissions;
            var completedCount = GlobalData.Instance.CurrentCompanyData.NumberOfCompletedMissions;
            if (activeCount == 1)
            {
                Description = $"You have 1 pending job";
            }
            else
            {
                Description = $"You have {activeCount} pending jobs";
            }
            // Example: 2 active and 0 completed gives You have 2 pending jobs and shows the tip;
            // any completed mission, or no active one, hides it.
            return completedCount == 0 && activeCount > 0;
        }
    }
}
