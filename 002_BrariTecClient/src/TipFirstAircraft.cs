/*
 * Tip shown while the company owns no aircraft, sending the user to the aircraft market.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class TipFirstAircraft : Tip
    {
        public TipFirstAircraft()
        {
            Title = "First Aircraft";
            Description = "Go to the Aircraft Market to get your first aircraft. Your first Level Mission is generated when you acquire your first aircraft.";
            Action1Text = "Aircraft Market";
        }

        public override void Action1()
        {
            Navigation.NavigateToAircraftMarket();
        }

        public override void Action2()
        {
        }

        /// <summary>
        /// Purely local: checks the aircraft count in GlobalData without any server call.
        /// </summary>
        public override bool Compute()
        {
            return GlobalData.Instance.Aircrafts.Count == 0;
        }
    }
}
