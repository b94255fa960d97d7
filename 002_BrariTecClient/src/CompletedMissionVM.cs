/*
 * Wraps one finished mission and its flights for display. On construction it derives whether the
 * mission is in the Grind category and, when the reputation impact is positive, a percentage text.
 * Changes to Mission, IsHumanOnly and ReputationBonusDisplay raise property-change notifications.
 */
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class CompletedMissionVM : BaseViewModel
    {
        private BrariTec.Api.Mission _mission;
        public BrariTec.Api.Mission Mission
        {
            get { return this._mission; }
            set
            {
                _mission = value;
                OnPropertyChanged("Mission");
            }
        }

        private bool _isHumanOnly;
        public bool IsHumanOnly
        {
            get { return this._isHumanOnly; }
            set
            {
                _isHumanOnly = value;
                OnPropertyChanged("IsHumanOnly");
            }
        }

        private string _reputationBonusDisplay;
        public string ReputationBonusDisplay
        {
            get { return this._reputationBonusDisplay; }
            set
            {
                _reputationBonusDisplay = value;
                OnPropertyChanged("ReputationBonusDisplay");
            }
        }

        /// <summary>
        /// Plain auto-properties: unlike the three above, changing these later raises no change
        /// notification.
        /// </summary>
        public bool IsGrindMission { get; set; }
        public List<FlightVM> Flights { get; set; }
        public CompletedMissionVM(BrariTec.Api.Mission mission, List<FlightVM> flights)
        {
            this.Mission = mission;
            this.Flights = flights;


            this.IsGrindMission = mission.Category == BrariTec.Api.MissionCategory.Grind;
            if (mission.ReputationImpact > 0)
            {
                // Only a positive impact gets a text, so zero or negative leaves
                // ReputationBonusDisplay null; P2 multiplies by 100, so 0.05 shows as 5.00% under
                // en-US formatting.
                this.ReputationBonusDisplay = string.Format("{0:P2}", mission.ReputationImpact);
            }

            // Base initialization runs last, after the mission, flights and derived values are
            // set.
            base.Init();
        }
    }
}
