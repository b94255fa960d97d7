/*
 * Tip that urges completing the Level Missions while the server reports one still uncompleted,
 * with advice that changes above level 10.
 */
namespace BrariTec.Client
{
    public class TipLevelMission : Tip
    {
        public TipLevelMission()
        {
            Title = "Level Mission";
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
            // Server call; without an uncompleted level mission the tip is hidden and the
            // description is left as it was.
            if (!SoapClient.HasUncompletedLevelMission(AccessParams, CurrentCompany.Id).Content)
            {
                return false;
            }

            // Levels up to and including 10 get the refuel-stop advice, higher levels the
            // aircraft-rental advice.
            if (GlobalData.Instance.CurrentCompany.Level <= 10)
                Description = "The fastest way to get started with your company is to complete the Level Missions.\r\n" +
                    "As with any other job, you will sometimes need to make several refuel stops to reach the destination.";
            else
                Description =
                    "The fastest way to get started with your company is to complete the Level Missions.\r\n" +
                    "You will get jobs all around the world and may need to rent an aircraft for a short time to complete some jobs.";

            // Companies with IsVA set never see this tip, even though the description was already
            // written above.
            return !GlobalData.Instance.CurrentCompany.IsVA;
        }
    }
}
