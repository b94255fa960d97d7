/*
 * A single shared view model that holds the simulator status text, image, color and flags shown by
 * the status control; each setter raises a change notification. UpdateSimStatus reads the current
 * company, the sim connector and the flight tracking state to fill these values. The two commands
 * either jump to the tracking page or update the connector and then refresh the status.
 */
using System;

namespace BrariTec.Client
{
    public class VMSimStatus : BaseViewModel
    {
        private static VMSimStatus _instance;
        /// <summary>
        /// The instance is created on first access, and because the constructor is private, this is
        /// the only way to obtain it.
        /// </summary>
        public static VMSimStatus Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new VMSimStatus();
                return _instance;
            }
        }

        string _simStatus;
        public string SimStatus
        {
            get { return _simStatus; }
            set
            {
                _simStatus = value;
                OnPropertyChanged("SimStatus");
            }
        }

        string _simStatusImage;
        public string SimStatusImage
        {
            get { return _simStatusImage; }
            set
            {
                _simStatusImage = value;
                OnPropertyChanged("SimStatusImage");
            }
        }


        string _simStatusColor;
        public string SimStatusColor
        {
            get { return _simStatusColor; }
            set
            {
                _simStatusColor = value;
                OnPropertyChanged("SimStatusColor");
            }
        }


        bool _simIsUpToDate;
        public bool SimIsUpToDate
        {
            get { return _simIsUpToDate; }
            set
            {
                _simIsUpToDate = value;
                OnPropertyChanged("SimIsUpToDate");
            }
        }


        bool _showGoToFlightTrackingButton;
        public bool ShowGoToFlightTrackingButton
        {
            get { return _showGoToFlightTrackingButton; }
            set
            {
                _showGoToFlightTrackingButton = value;
                OnPropertyChanged("ShowGoToFlightTrackingButton");
            }
        }

        /// <summary>
        /// Exposes the GlobalData singleton to bindings through this view model.
        /// </summary>
        public GlobalData GlobalData { get { return GlobalData.Instance; } }

        public BaseCommand SimUpdateCommand { get; set; }
        public BaseCommand NavigateToFlightTrackingPageCommand { get; set; }


        private VMSimStatus()
        {
            NavigateToFlightTrackingPageCommand = new BaseCommand(CMDNavigateToFlightTrackingPage);
            SimUpdateCommand = new BaseCommand(CMDSimUpdate);
        }

        /// <summary>
        /// The checks run in order and the first matching case wins: a no-simulator company, a
        /// missing connector, an outdated connector, then the connection and tracking state. The
        /// first two branches set only SimIsUpToDate (and, in the first, SimStatus), so the image,
        /// color and button flag keep whatever the previous call left.
        /// </summary>
        public void UpdateSimStatus()
        {
            string imageError = "/Views/Images/Maps/pion2.png";
            string imageOk = "/Views/Images/Maps/pion6.png";
            //If virtual company -> no simulator
            if (GlobalData.CurrentCompany?.NoSimulator == true)
            {
                SimIsUpToDate = true;
                SimStatus = "Tycoon Only - Not connected to any simulator";
                return;
            }
            ISimConnector simConnector = GlobalData.Instance.SimLinkManager?.SimConnector;
            if (simConnector == null)
            {
                SimIsUpToDate = true;
                return;
            }
            // SimIsUpToDate is also reported true when there is no simulator or no connector, so
            // it is false only when the connector itself says it is outdated.
            bool isUpToDate = simConnector.IsUpToDate();
            SimIsUpToDate = isUpToDate;
            if (isUpToDate)
            {
                // Exceptions from IsConnected or the tracking check become the status text, shown
                // with the error image, instead of leaving the method.
                try
                {
                    if (simConnector.IsConnected())
                    {
                        if (VMFlightTracking2.Instance.TrackingStarted)
                        {
                            SimStatus = $"Flight Tracking in Progress";
                            SimStatusColor = "#FF0000";
                            // The button is offered only while tracking runs and the user is not
                            // already on the tracking page.
                            ShowGoToFlightTrackingButton = Navigation.CurrentPage is PGFlightTracking2 ? false : true;
                        }
                        else
                        {
                            SimStatus = $"Connected to Simulator ({simConnector.GetDisplayName()}), No Flight Tracking in Progress.";
                            SimStatusColor = "#FF25A0DA";
                            ShowGoToFlightTrackingButton = false;
                        }
                        SimStatusImage = imageOk;
                    }
                    else
                    {
                        SimStatus = $"No Aircraft detected ({simConnector.GetDisplayName()})";
                        SimStatusImage = imageError;
                        ShowGoToFlightTrackingButton = false;
                        SimStatusColor = "#FF25A0DA";
                    }
                }
                catch (Exception ex)
                {
                    SimStatus = $"{ex.Message} ({simConnector.GetDisplayName()})";
                    SimStatusImage = imageError;
                    ShowGoToFlightTrackingButton = false;
                    SimStatusColor = "#FF25A0DA";
                }
            }
            else
            {
                SimStatus = $"Your connector needs to be updated ({simConnector.GetDisplayName()})";
                SimStatusImage = imageError;
                ShowGoToFlightTrackingButton = false;
                SimStatusColor = "#FF25A0DA";
            }
        }
        /// <summary>
        /// Does nothing unless tracking has started and the tracker holds an aircraft; otherwise it
        /// navigates using that aircraft's Id.
        /// </summary>
        private void CMDNavigateToFlightTrackingPage()
        {
            if (VMFlightTracking2.Instance.TrackingStarted == false)
                return;
            if (VMFlightTracking2.Instance.Tracker.GlobalAircraft?.Aircraft == null)
                return;
            Navigation.NavigateToFlightTracking(VMFlightTracking2.Instance.Tracker.GlobalAircraft.Aircraft.Id, true);
        }

        private void CMDSimUpdate()
        {
            if (BrariTec.Client.GlobalData.Instance.SimLinkManager?.SimConnector == null)
                return;
            // A reconnect starts only when Update reports success, but the status is refreshed
            // either way so that the outdated message can clear.
            if (BrariTec.Client.GlobalData.Instance.SimLinkManager.SimConnector.Update())
                BrariTec.Client.GlobalData.Instance.SimLinkManager.StartConnectToSim();
            UpdateSimStatus();
        }
    }
}
