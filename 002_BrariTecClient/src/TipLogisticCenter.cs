/*
 * Tip shown when the company has no active mission, opening an airport's missions list.
 */
namespace BrariTec.Client
{
    public class TipLogisticCenter : Tip
    {
        public TipLogisticCenter()
        {
            Title = "Logistic Center";
            Description = "You don't have any pending job, get one from the Logistic Center";
            Action1Text = "Logistic Center";
        }

        public override void Action1()
        {
            var pilot = GlobalData.Instance.People;
            if (pilot.CurrentAirportId != null)
            {
                // Prefers the pilot's current airport and falls back to the home airport when the
                // current one is unknown.
                Navigation.NavigateToAirportMissions(pilot.CurrentAirportId.Value);
            }
            else
            {
                Navigation.NavigateToAirportMissions(GlobalData.Instance.People.HomeAirportId);
            }
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            // Shown only at exactly zero active missions, read from cached company data without a
            // server call.
            if (GlobalData.Instance.CurrentCompanyData.NumberOfActivesMissions == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
