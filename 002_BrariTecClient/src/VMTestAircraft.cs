/*
 * Submits the aircraft currently loaded in the simulator for a test flight. Handlers on the sim
 * connector keep _simAircraft current and rebuild a text showing the aircraft and its nearest
 * airport. The test command runs TestAircraft in the background. TestAircraft checks the
 * connection and the aircraft, validates the addon URL and asks the server for its record of the
 * addon. It then either prepares a test flight at the nearest airport and opens flight tracking,
 * or shows the user why it cannot.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMTestAircraft : BaseViewModel
    {
        string _currentAircraftDisplay;
        string _addonUrl;
        string _aircraftDataSheetUrl;
        int _proposedSeats;
        int _proposedMaxPayload;

        /// <summary>
        /// Holds the latest status pushed by the sim connector. It is null until the first update
        /// and again after a disconnect, and TestAircraft refuses to run while it is null.
        /// </summary>
        SimAircraftStatus _simAircraft;
        public string CurrentAircraftDisplay
        {
            get => _currentAircraftDisplay;
            set
            {
                _currentAircraftDisplay = value;
                OnPropertyChanged(nameof(CurrentAircraftDisplay));
            }
        }

        public string AddonUrl
        {
            get => _addonUrl;
            set
            {
                _addonUrl = value;
                OnPropertyChanged(nameof(AddonUrl));
            }
        }

        public string AircraftDataSheetUrl
        {
            get => _aircraftDataSheetUrl;
            set
            {
                _aircraftDataSheetUrl = value;
                OnPropertyChanged(nameof(AircraftDataSheetUrl));
            }
        }

        public int ProposedSeats
        {
            get => _proposedSeats;
            set
            {
                _proposedSeats = value;
                OnPropertyChanged(nameof(ProposedSeats));
            }
        }

        public int ProposedMaxPayload
        {
            get => _proposedMaxPayload;
            set
            {
                _proposedMaxPayload = value;
                OnPropertyChanged(nameof(ProposedMaxPayload));
            }
        }

        public BaseCommand TestAircraftCommand { get; set; }

        public VMTestAircraft()
        {
            // TestAircraft runs off the UI thread, which is why every dialog and navigation inside
            // it goes through InvokeOnUIThread.
            TestAircraftCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    TestAircraft();
                }, "Gathering data, please wait...");
            });
        }

        public override void Init()
        {
            base.Init();
            // The display is computed before the handlers are attached, so the page shows the
            // current state before any event arrives.
            ComputeCurrentAircraftDisplay();
            GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
            GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
        }

        public override void Refresh()
        {
            base.Refresh();
            Init();
        }

        public override void OnDisappear()
        {
            // Only the AircraftUpdated handler is detached here.
            base.OnDisappear();
            if(GlobalData.Instance.SimLinkManager?.SimConnector != null)
            {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
            }
        }
        
        /// <summary>
        /// Each failure path sets errorMessage, and the message is shown once at the end. The
        /// exception is an invalid addon URL, which shows its own titled dialog and returns early.
        /// The success path navigates away and leaves errorMessage null.
        /// </summary>
        void TestAircraft()
        {
            string errorMessage = null;
            if (GlobalData.Instance.SimLinkManager.SimConnector != null && GlobalData.Instance.SimLinkManager.SimConnector.IsConnected())
            {
                // Both the addon description from the sim link manager and a received sim status
                // are required to continue.
                AircraftAddon addon = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
                if (addon != null && _simAircraft != null)
                {
                    addon.AircraftDataSheetUrl = AircraftDataSheetUrl;

                    // Proposals of zero or less are not copied, so the addon keeps the values it
                    // already had.
                    if (ProposedMaxPayload > 0)
                        addon.ProposedMaxPayload = ProposedMaxPayload;

                    if (ProposedSeats > 0)
                        addon.ProposedSeats = ProposedSeats;

                    if (AddonUrl == null || (AddonUrl != "default" && AddonUrl.StartsWith("http://") == false && AddonUrl.StartsWith("https://") == false))
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "The provided addon URL is not valid. \r\n\tPlease specify the valid download link for the aircraft addon or 'default' if it is a default aircraft of the simulator.", "Aircraft Test Flight Addon URL", MessageBoxButton.OK);
                        });
                        return;
                    }

                    addon.AddonUrl = this.AddonUrl;

                    // The server answers with its own record for this addon, and that record
                    // decides the next step.
                    AircraftAddon test = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, addon, GlobalData.Instance.People.UserID.Value).Content;

                    if (test == null)
                        errorMessage = "The aircraft addon could not be retrieved from the server. Please try again later.";
                    else if (test.TestedByUser == false)
                    {
                        //Let's test it baby!
                        var airport = LocalAirportsCache.Instance.NearestAirport(_simAircraft.Latitude, _simAircraft.Longitude);

                        // The flight is prepared at the airport nearest the simulator's current
                        // position. On success, flight tracking opens for the aircraft id the
                        // server returns.
                        var result = GlobalData.Instance.SoapClient.PrepareAircraftTestFlight(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, addon, airport.Id);
                        if (result.IsOk)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                Navigation.NavigateToFlightTracking(result.AircraftId, true);
                            });
                        }
                        else
                            errorMessage = result.Message;
                    }
                    else
                    {
                        // Disabled and never moderated means the addon is waiting for moderation.
                        // Disabled and moderated adds the moderator's comment. Enabled means it is
                        // already on the market.
                        if (test.IsDisabled && test.LastModerationDate == null)
                            errorMessage = "This aircraft has been imported and will be moderated.\r\n\tYou cannot buy it for now.";
                        else if (test.IsDisabled)
                            errorMessage = "This aircraft has been moderated and is disabled. " + test.ModerationComment;
                        else
                            errorMessage = "This aircraft has already been tested and is available on the market.";
                    }

                }
                else
                    errorMessage = "No aircraft loaded in simulator.";
            }
            else
                errorMessage = "Not connected to simulator";

            if (errorMessage != null)
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    System.Windows.MessageBox.Show(errorMessage);
                });
        }

        private void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e)
        {
            _simAircraft = e;
            ComputeCurrentAircraftDisplay();
        }
        
        private void SimConnector_SimDisonnected(object sender, EventArgs e)
        {
            _simAircraft = null;
            ComputeCurrentAircraftDisplay();
        }

        private void ComputeCurrentAircraftDisplay()
        {
            // A status at latitude 0 and longitude 0 is shown the same way as having no status at
            // all.
            if (_simAircraft == null || (_simAircraft.Latitude == 0 && _simAircraft.Longitude == 0))
                CurrentAircraftDisplay = "No Aircraft loaded in simulator";
            else
            {
                string display = "Detected Aircraft: {0}\r\nDetected Airport: {1} ({2})";
                var airport = LocalAirportsCache.Instance.NearestAirport(_simAircraft.Latitude, _simAircraft.Longitude);

                // Produces, for example, "Detected Aircraft: <name>" followed by a new line and
                // "Detected Airport: <ICAO> (<airport name>)".
                CurrentAircraftDisplay = string.Format(display, _simAircraft.AircraftName, airport.ICAO, airport.Name);
            }

        }
    }
}
