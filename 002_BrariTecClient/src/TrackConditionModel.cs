/*
 * Verifies that the aircraft model loaded in the simulator matches the aircraft type the flight is
 * due for. CheckStartFlight runs the server lookup only when the sim's aircraft name changes. It
 * stores CurrentAddon, sets IsValid and Message, and records the name it validated.
 * EnsureStartFlight and EnsureDuringFlight then only require the sim's current name to equal that
 * recorded name. It also switches off fuel and payload autoset when the addon disables them, and
 * FixModel offers to swap the owned aircraft to the loaded type when both share a class.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class TrackConditionModel : TrackConditionBase
    {
        private bool _showFixModelButton;
        private AircraftAddon _currentAddon;
        /// <summary>
        /// Last sim status whose aircraft name was looked up; Reset clears it to force a new
        /// lookup.
        /// </summary>
        private SimAircraftStatus _lastModel;
        /// <summary>
        /// Sim aircraft name accepted by the last lookup, or null when that lookup failed; the
        /// Ensure methods compare against it.
        /// </summary>
        private string _validatedModelName;
        private Aircraft _aircraft;
        private FlightTracker _tracker;
        public bool ShowFixModelButton
        {
            get { return _showFixModelButton; }
            set
            {
                _showFixModelButton = value;
                OnPropertyChanged("ShowFixModelButton");
            }
        }
        public AircraftAddon CurrentAddon
        {
            get { return _currentAddon; }
            set
            {
                _currentAddon = value;
                OnPropertyChanged("CurrentAddon");
            }
        }

        public BaseCommand FixModelCommand { get; set; }

        public TrackConditionModel(FlightTracker tracker, Aircraft aircraft)
        {
            _aircraft = aircraft;
            _tracker = tracker;
            Name = "Aircraft model";
            CanAutoSet = false;
            FixModelCommand = new BaseCommand(FixModel);
        }

        private void FixModel()
        {
            // Does nothing unless both types are known and share an aircraft class, the same rule
            // that decides ShowFixModelButton.
            AircraftType simAddonAircraftType = this.CurrentAddon?.AircraftType;
            AircraftType dueAircraftType = this._aircraft?.AircraftType;
            if (simAddonAircraftType == null || dueAircraftType == null || simAddonAircraftType.AircraftClassId != dueAircraftType.AircraftClassId)
            {
                return;
            }
            string message = "Aircraft loaded in your sim: " + simAddonAircraftType.DisplayName + ".\r\n";
            message += "Aircraft you own: " + dueAircraftType.DisplayName + "\r\n\r\n";
            message += "Would you like to swap your " + dueAircraftType.DisplayName + " to a " + simAddonAircraftType.DisplayName + "?\r\n\r\n";
            message += "This operation will abort the current flight.\r\n";

            // The confirmation dialog runs on the UI thread; on Yes the flight is aborted before
            // the swap, and then the aircraft list is shown.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                if (MessageBox.Show(message, "Fix Model",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    _tracker.AbortFlightBase(FlightCancelReason.ByUser);
                    VMAircraftButtons.SwapAircraft(_aircraft.Id);
                    Navigation.NavigateToAircrafts(true);
                }
            });
        }

        public override void Init()
        {
            base.Init();
        }

        public override void Reset()
        {
            base.Reset();
            // Clearing both fields makes the next CheckStartFlight query again, and until then the
            // Ensure checks fail for any non-null sim name.
            _lastModel = null;
            _validatedModelName = null;
        }
        

        public override void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            EnsureValidatedModel(simAircraft);
        }

        public override void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // An unchanged name keeps the previous IsValid and Message, so the server is not
            // queried on every call.
            if(!HasModelLoadedInSimChanged(simAircraft))
            {
                return;
            }
            // Reads the addon from the sim and asks the server which addon record it maps to for
            // this company and user.
            AircraftAddon addonInSim = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
            CurrentAddon = GlobalData.Instance.SoapClient.GetAircraftAddon(
                GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, addonInSim, GlobalData.Instance.People.UserID.Value).Content;
            if(CurrentAddon == null)
            {
                IsValid = false;
                Message = string.Format("Sim : {0} / Due : {1}",
                    "None",
                    _aircraft.AircraftType.DisplayName);
                ShowFixModelButton = false;
            } else
            {
                MessageTooltip = string.Format("Addon: {0}", CurrentAddon.DisplayName);
                // Types are matched by Hash, not by display name.
                if (CurrentAddon.AircraftType.Hash == _aircraft.AircraftType.Hash)
                {
                    IsValid = true;
                    Message = string.Format("Sim: {0} / Due: {1}",
                        CurrentAddon.AircraftType.DisplayName,
                        _aircraft.AircraftType.DisplayName);
                    ShowFixModelButton = false;
                }
                else
                {
                    IsValid = false;
                    Message = string.Format("Sim: {0} / Due: {1}",
                        CurrentAddon.AircraftType.DisplayName,
                        _aircraft.AircraftType.DisplayName);
                    // The fix button is offered only when the mismatched types are in the same
                    // aircraft class.
                    ShowFixModelButton = CurrentAddon.AircraftType.AircraftClassId == _aircraft.AircraftType.AircraftClassId;
                }
                // Addon flags switch off autoset on the fuel and weight conditions; these lines
                // never switch it back on.
                if (CurrentAddon.DisableAutoSetFuel)
                {
                    VMFlightTracking2.Instance.Tracker.TrackConditionFuel.ShouldAutoSet = false;
                }
                if (CurrentAddon.DisableAutoSetPayload)
                {
                    VMFlightTracking2.Instance.Tracker.TrackConditionWeight.ShouldAutoSet = false;
                }
            }
            // Only a valid result records the name; otherwise it stays null, so the Ensure checks
            // throw.
            _validatedModelName = IsValid ? simAircraft.AircraftName : null;
        }

        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            EnsureValidatedModel(simAircraft);
        }

        private void EnsureValidatedModel(SimAircraftStatus simAircraft)
        {
            // Throws whenever the sim name differs from the one validated in CheckStartFlight,
            // which includes a model change in mid-flight.
            if (simAircraft.AircraftName != _validatedModelName)
            {
                throw new Exception("Wrong aircraft model in simulator");
            }
        }

        private bool HasModelLoadedInSimChanged(SimAircraftStatus simAircraft)
        {
            bool changed = false;
            if(_lastModel == null)
            {
                changed = true;
            } else
            {
                // Only AircraftName is compared, and _lastModel is replaced only when the name
                // differs.
                changed = simAircraft.AircraftName != _lastModel.AircraftName;
            }
            if (changed)
            {
                _lastModel = simAircraft;
            }
            return changed;
        }
    }
}
