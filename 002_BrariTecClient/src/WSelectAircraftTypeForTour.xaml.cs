/*
 * Dialog that asks the user to confirm adding a tour to their pending jobs and to choose the
 * aircraft type to use: either the one detected in the running simulator or one used on recent
 * flights. The window creates the view model and calls Init, which subscribes to simulator events
 * and loads recent types on a background thread; when the window closes it calls Cleanup, which
 * unsubscribes. Simulator updates are resolved into an AircraftType through the server. Confirm
 * stores the chosen type's Id in SelectedAircraftTypeId before setting DialogResult to true.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis.TtsEngine;
using System.Windows;
using System.Windows.Controls;
using Windows = System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WSelectAircraftTypeForTour.xaml
    /// </summary>
    public partial class WSelectAircraftTypeForTour : WindowBase
    {
        public WSelectAircraftTypeForTour(Tour tour)
        {
            InitializeComponent();
            VMSelectAircraftTypeForTour vm = new VMSelectAircraftTypeForTour(tour, this);
            DataContext = vm;
            vm.Init();
            // The simulator connector is global and outlives this window. Without removing the
            // handlers on Closed, its events would keep calling into this view model and keep it
            // referenced.
            Closed += (s, e) => { vm.Cleanup(); };
        }
    }

    public class VMSelectAircraftTypeForTour : BaseViewModel
    {
        #region Properties

        private AircraftType _inSimAircraftType;
        public AircraftType InSimAircraftType
        {
            get
            {
                return _inSimAircraftType;
            }
            set
            {
                _inSimAircraftType = value;
                OnPropertyChanged(nameof(InSimAircraftType));
            }
        }
        private bool _simConnected;
        public bool SimConnected
        {
            get
            {
                return _simConnected;
            }
            set
            {
                _simConnected = value;
                OnPropertyChanged(nameof(SimConnected));
            }
        }
        private DetectionOption _selectedDetectionMode;
        public DetectionOption SelectedDetectionMode
        {
            get
            {
                return _selectedDetectionMode;
            }
            set
            {
                _selectedDetectionMode = value;
                OnPropertyChanged(nameof(SelectedDetectionMode));
            }
        }
        private AircraftTypeOption _selectedAircraftType;
        public AircraftTypeOption SelectedAircraftType
        {
            get
            {
                return _selectedAircraftType;
            }
            set
            {
                _selectedAircraftType = value;
                OnPropertyChanged(nameof(SelectedAircraftType));
            }
        }
        private bool _showLoader;
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }
        public string ConfirmationText { get; set; }
        public List<DetectionOption> DetectionOptions { get; set; }
        public ObservableRangeCollection<AircraftTypeOption> AircraftTypeOptions { get; set; }
        /// <summary>
        /// new hides an inherited ConfirmCommand; this one runs the dialog's Confirm.
        /// </summary>
        public new BaseCommand ConfirmCommand { get; set; }
        public BaseCommand CancelCommand { get; set; }
        /// <summary>
        /// Set only by Confirm, just before DialogResult becomes true; until then it is Guid.Empty.
        /// </summary>
        public Guid SelectedAircraftTypeId { get; private set; }

        #endregion

        private Windows.Window _window;
        public VMSelectAircraftTypeForTour(Tour tour, Windows.Window window)
        {
            _window = window;

            AircraftTypeOptions = new ObservableRangeCollection<AircraftTypeOption>();

            // A tour whose status is Finished gets an extra line warning that jobs already
            // finished award no Credits or XP.
            string conf = "Add the " + tour.Name + " to your pending jobs?";
            if(tour.Status == ActivityStatus.Finished)
            {
                conf += "\nAll jobs you already finished won't award you any Credits or XP.";
            }
            ConfirmationText = conf;

            // Value 0 means simulator detection and 1 means the recent-types list. Confirm tests
            // only for 0, so any other value takes the manual branch.
            DetectionOptions = new List<Client.VMSelectAircraftTypeForTour.DetectionOption>()
            {
                new Client.VMSelectAircraftTypeForTour.DetectionOption()
                {
                    Name = "Detect from simulator",
                    Value = 0
                },
                new Client.VMSelectAircraftTypeForTour.DetectionOption()
                {
                    Name = "From previous flight",
                    Value = 1
                }
            };

            // Simulator detection is preselected.
            SelectedDetectionMode = DetectionOptions.First();

            ConfirmCommand = new BaseCommand(() => Confirm());
            // Setting DialogResult to false closes the modal window.
            CancelCommand = new BaseCommand(() => { window.DialogResult = false; });
        }

        public override void Init()
        {
            base.Init();

            // The loader stays visible until the recent types have been added on the UI thread.
            ShowLoader = true;

            // Register sim events
            if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
            {
                SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
                // Each handler is removed before it is added, so calling Init again does not
                // attach it twice; removing a handler that is not attached does nothing.
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected += SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
            }

            ThreadCatch tc = new ThreadCatch(() =>
            {
                var typesRes = SoapClient.GetLastUsedAircraftTypes(AccessParams, CurrentCompany.Id);
                List<AircraftTypeOption> types = typesRes.Content.Select(a => new AircraftTypeOption()
                {
                    Name = a.DisplayName,
                    AircraftType = a
                }).ToList();
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    AircraftTypeOptions.AddRange(types);
                    // The first recent type is preselected; if the server returned none, the
                    // selection is null.
                    SelectedAircraftType = AircraftTypeOptions.FirstOrDefault();
                    ShowLoader = false;
                });
            });
            tc.Start();
        }

        public void Cleanup()
        {
            // Unregister sim events
            if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
            {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
            }
        }

        /// <summary>
        /// The last status that triggered a server lookup, plus a flag that drops every update
        /// arriving while a lookup is still in flight.
        /// </summary>
        private SimAircraftStatus _lastSimAircraftStatus;
        private bool _isLoadingAircraftType;
        private void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e)
        {
            if (_isLoadingAircraftType) return;
            // A null status, or a position within 0.1 degree of 0,0 on both axes, is treated as no
            // aircraft loaded, and the detected type is cleared.
            if (e == null || (Math.Abs(e.Latitude) < 0.1 && Math.Abs(e.Longitude) < 0.1))
            {
                // Simulator on Main Menu probably
                InSimAircraftType = null;
                return;
            }

            // Need new aicraft type check ?
            if (InSimAircraftType != null && _lastSimAircraftStatus != null)
            {
                if (e?.AircraftName == _lastSimAircraftStatus.AircraftName)
                {
                    // Same as before, do not request server
                    return;
                }
            }

            // Compute in aircraft addon
            _lastSimAircraftStatus = e;
            _isLoadingAircraftType = true;
            ThreadCatch tc = new ThreadCatch(() =>
            {
                try
                {
                    // Asks the sim link for the loaded addon, then asks the server to map it to an
                    // addon record with its AircraftType. If either step returns null,
                    // InSimAircraftType is left as it was. The finally block clears the guard on
                    // those early returns and on an exception.
                    AircraftAddon simAddon = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
                    if (simAddon == null)
                    {
                        return;
                    }
                    AircraftAddon aa = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, simAddon, GlobalData.Instance.People.UserID.Value).Content;
                    if (aa == null)
                    {
                        return;
                    }
                    InSimAircraftType = aa.AircraftType;
                }
                finally
                {
                    _isLoadingAircraftType = false;
                }
            });
            tc.Start();
        }

        private void SimConnector_SimConnected(object sender, System.EventArgs e)
        {
            SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
        }

        private void SimConnector_SimDisonnected(object sender, System.EventArgs e)
        {
            // Clearing the type on disconnect makes Confirm refuse simulator mode until a new
            // aircraft is detected.
            SimConnected = false;
            InSimAircraftType = null;
        }

        private void Confirm()
        {
            // If the chosen mode has no type, a message box owned by the main window is shown and
            // the dialog stays open.
            if (SelectedDetectionMode.Value == 0)
            {
                // Mode Simulator
                if (InSimAircraftType == null)
                {
                    System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "No aircraft detected in simulator. Please start your simulator with an aircraft loaded, or select 'From previous flight'.");
                    return;
                }
                SelectedAircraftTypeId = InSimAircraftType.Id;
            }
            else
            {
                // Manual
                if(SelectedAircraftType == null)
                {
                    System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Please select an aircraft type.");
                    return;
                }
                SelectedAircraftTypeId = SelectedAircraftType.AircraftType.Id;
            }
            // DialogResult true closes the modal window; SelectedAircraftTypeId is already set by
            // this point.
            _window.DialogResult = true;
        }

        #region Sub Models

        public class DetectionOption
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        public class AircraftTypeOption
        {
            public string Name { get; set; }
            public AircraftType AircraftType { get; set; }
        }

        #endregion
    }
}
