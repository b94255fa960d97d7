/*
 * View model of the base camp installation window: it loads a construction kit, checks that the
 * kit sits in an idle aircraft, and lets the user name and place a new airport at that aircraft's
 * position. Init runs the checks and reads the elevation through ThreadCatch, while the window
 * hands over its map later through SetMap. ComputeEllipse draws the green area only once both the
 * map and the aircraft are known, so whichever of the two arrives last draws it. InstallBaseCamp
 * sends the filled form and, on success, closes the window and navigates to the new airport.
 * VMBaseCamp and VMParkingLocation are small location-and-opacity view models.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using static BrariTec.Client.VMFlightTracking2;

namespace BrariTec.Client
{
    public class VMBaseCampInstall : BaseViewModel
    {
        #region Properties and texts.

        private bool _showLoader;

        public bool ShowLoader
        {
            get { return _showLoader; }
            set { _showLoader = value; OnPropertyChanged("ShowLoader"); }
        }

        private VMGlobalAircraft _aircraft;

        public VMGlobalAircraft Aircraft
        {
            get { return _aircraft; }
            set { _aircraft = value; OnPropertyChanged("Aircraft"); }
        }

        private string _icao;

        public string ICAO
        {
            get { return _icao; }
            set { _icao = value; OnPropertyChanged("ICAO"); }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Filled from the simulator's ground elevation in ComputeElevation when one is connected;
        /// otherwise it keeps its current value, 0 at first.
        /// </summary>
        private double _elevation;

        public double Elevation
        {
            get { return _elevation; }
            set { _elevation = value; OnPropertyChanged("Elevation"); }
        }

        /// <summary>
        /// Recomputed by UpdateButtons each time Name or ICAO changes, through the
        /// OnPropertyChanged override at the end of the class.
        /// </summary>
        private bool _enableDeployCampButton;

        public bool EnableDeployCampButton
        {
            get { return _enableDeployCampButton; }
            set { _enableDeployCampButton = value; OnPropertyChanged("EnableDeployCampButton"); }
        }

        private double _orientation;

        public double Orientation
        {
            get { return _orientation; }
            set { _orientation = value; OnPropertyChanged("Orientation"); }
        }

        private string _addonUrl;

        public string AddonUrl
        {
            get { return _addonUrl; }
            set { _addonUrl = value; OnPropertyChanged("AddonUrl"); }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged("Description"); }
        }

        #endregion

        /// <summary>
        /// Owner of the message boxes; it is given a DialogResult or closed only when it is a
        /// WBaseCampInstall.
        /// </summary>
        private Window _window;

        /// <summary>
        /// Id of the construction kit being deployed; sent with both the load call and the install
        /// call.
        /// </summary>
        private Guid _constructionKitId;

        /// <summary>
        /// Holds at most one MapEllipse, replaced on each ComputeEllipse call.
        /// </summary>
        public ObservableRangeCollection<object> EllipsesInformations { get; set; }

        public ObservableRangeCollection<VMGlobalAircraft> AircraftVMs { get; set; }

        private RadMap _map;

        public BaseCommand InstallBaseCampCommand { get; set; }

        /// <summary>
        /// The window is the one hosting this view model; Init must be called afterwards to load
        /// the kit.
        /// </summary>
        public VMBaseCampInstall(Guid constructionKitId, Window window)
        {
            _window = window;
            _constructionKitId = constructionKitId;
            AircraftVMs = new ObservableRangeCollection<VMGlobalAircraft>();
            EllipsesInformations = new ObservableRangeCollection<object>();

            InstallBaseCampCommand = new BaseCommand(InstallBaseCamp);

            EnableDeployCampButton = false;
        }

        public override void Init()
        {
            base.Init();

            // The loader stays visible until every check has passed and the ellipse is computed;
            // the failing branches below close the window instead of hiding it.
            ShowLoader = true;
            ThreadCatch t = new ThreadCatch(() =>
            {
                // Checks run in this order, and the first failure shows its message and ends the
                // load: server error, not a construction kit, kit not in an aircraft, aircraft
                // unknown to GlobalData, aircraft not idle.
                WSBrariTecResult<Merchandise> getMerchandiseResult = SoapClient.GetMerchandise(AccessParams, CurrentCompany.Id, _constructionKitId);
                if (!getMerchandiseResult.IsOk)
                {
                    ShowErrorAndCloseWindow(getMerchandiseResult.Message);
                    return;
                }

                Merchandise merchandise = getMerchandiseResult.Content;

                if (merchandise.MerchandiseType.ShortId != MerchandiseTypeShortId.ConstructionKit)
                {
                    ShowErrorAndCloseWindow("This is not a construction kit.");
                    return;
                }

                if (merchandise.CurrentAircraft == null)
                {
                    ShowErrorAndCloseWindow("Construction kit must be in an aircraft.");
                    return;
                }

                Aircraft = GlobalData.Instance.FindGlobalAircraft(merchandise.CurrentAircraftId.Value);
                if (Aircraft == null)
                {
                    ShowErrorAndCloseWindow("Construction kit must be in an aircraft.");
                    return;
                }

                if (Aircraft.AircraftStatus != AircraftStatus.Idle)
                {
                    ShowErrorAndCloseWindow("Aircraft must be idle.");
                    return;
                }

                // Must run after Aircraft is set, because it reads the aircraft's position.
                ComputeElevation();

                // AircraftVMs is bound to the UI, so it is cleared and refilled on the UI thread.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    AircraftVMs.Clear();
                    if (Aircraft != null)
                    {
                        AircraftVMs.Add(Aircraft);
                    }
                    UpdateButtons();
                });

                // Does nothing while the window has not yet passed its map; SetMap draws the
                // ellipse then.
                ComputeEllipse();

                ShowLoader = false;
            });
            t.Start();
        }

        public void UpdateButtons()
        {
            // Example: Name "Camp" with an ICAO of three characters leaves the button disabled; it
            // turns on only when ICAO has exactly six characters and neither field is blank.
            EnableDeployCampButton = !String.IsNullOrWhiteSpace(Name) && !String.IsNullOrWhiteSpace(ICAO) && ICAO.Length == 6;
        }

        public void SetMap(RadMap map)
        {
            _map = map;
            ComputeEllipse();
        }

        /// <summary>
        /// Computes the radius to install a new production zone in 2NM.
        /// </summary>
        private void ComputeEllipse()
        {
            // Either piece may still be missing, because Init and SetMap run in no fixed order.
            if (_map == null || Aircraft == null)
            {
                return;
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                MapEllipse mapEllipse = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(5, 0, 255, 0)), //Transparent background.
                    Stroke = Brushes.Green,
                    StrokeThickness = 2
                };

                // Twice the value SharedFormulae.NMToMiles returns for 1; it is used both as the
                // ellipse's width and height and as the size passed to ComputeMapEllipseCenter.
                double km = SharedFormulae.NMToMiles(1d) * 2;

                mapEllipse.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(Aircraft.Aircraft.Latitude, Aircraft.Aircraft.Longitude, km, km, _map);
                mapEllipse.Width = km;
                mapEllipse.Height = km;

                // Clearing first keeps a single ellipse on the map even when this runs from both
                // Init and SetMap.
                EllipsesInformations.Clear();
                EllipsesInformations.Add(mapEllipse);
            });
        }

        private void ComputeElevation()
        {
            // Without a connected simulator, Elevation keeps its current value.
            ISimConnector simConnector = GlobalData.Instance.SimLinkManager.SimConnector;
            if (simConnector == null || !simConnector.IsConnected())
            {
                return;
            }

            double elevation = simConnector.GetGroundElevation(Aircraft.TelerikLocation.Latitude, Aircraft.TelerikLocation.Longitude);
            // A result of -1 from GetGroundElevation is treated as no reading and leaves Elevation
            // unchanged.
            if (elevation != -1)
            {
                Elevation = elevation;
            }
        }

        private void InstallBaseCamp()
        {
            ShowLoader = true;
            ThreadCatch t = new ThreadCatch(() =>
            {
                // The airport, its scenery point and its single production zone are all placed
                // from the aircraft's current position; the form supplies the name, ICAO,
                // description, add-on link, elevation and orientation.
                Airport flyingAirport = new Airport()
                {
                    AddOnDownloadUrl = AddonUrl,
                    Description = Description,
                    Elevation = Elevation,
                    ICAO = ICAO,
                    Name = Name,
                    Latitude = Aircraft.TelerikLocation.Latitude,
                    Longitude = Aircraft.TelerikLocation.Longitude,
                    SceneryLatitude = Aircraft.TelerikLocation.Latitude,
                    SceneryLongitude = Aircraft.TelerikLocation.Longitude,
                    Orientation = Orientation,
                    AirportLocations = new List<AirportLocation>()
                    {
                        new AirportLocation()
                        {
                            // The production zone sits east of the camp by 0.0003 × 1.5 = 0.00045
                            // degrees of longitude, at the same latitude.
                            Latitude = Aircraft.TelerikLocation.Latitude,
                            Longitude = Aircraft.TelerikLocation.Longitude + 0.0003 * 1.5,
                            Type = AirportLocationType.ProductionZone
                        }
                    }
                };

                // On success, result.Content is the Guid of the new airport, which the navigation
                // below uses.
                WSBrariTecResult<Guid> result = SoapClient.InstallBaseCamp(AccessParams, CurrentCompany.Id, _constructionKitId, flyingAirport);
                ShowLoader = false;

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (result.IsOk)
                    {
                        MessageBox.Show(_window, "Base camp installed!");

                        // Only a WBaseCampInstall window gets DialogResult true and is closed; the
                        // navigation to the new airport happens in either case.
                        if (_window is WBaseCampInstall)
                        {
                            _window.DialogResult = true;
                            _window.Close();
                        }

                        //We switch to the newly created base camp.
                        Navigation.NavigateToAirport(result.Content, 5);
                    }
                    else
                    {
                        // On failure the window stays open, so the user can change the form and
                        // try again.
                        MessageBox.Show(_window, result.Message);
                    }
                });
            });
            t.Start();
        }

        /// <summary>
        /// Used by each failing check in Init; it marshals to the UI thread because Init's work
        /// runs through ThreadCatch.
        /// </summary>
        private void ShowErrorAndCloseWindow(string message)
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                MessageBox.Show(_window, message);

                if (_window is WBaseCampInstall)
                {
                    _window.Close();
                }
            });
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Name and ICAO drive the deploy button; UpdateButtons sets only
            // EnableDeployCampButton, which fails this test, so the call cannot loop.
            if (propertyName == nameof(Name) || propertyName == nameof(ICAO))
            {
                UpdateButtons();
            }
        }
    }

    /// <summary>
    /// Map item for a base camp; Opacity starts at 1.0, fully opaque.
    /// </summary>
    public class VMBaseCamp : BaseViewModel
    {
        private Location _location;

        public Location Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location"); }
        }

        private double _opacity;

        public double Opacity
        {
            get { return _opacity; }
            set { _opacity = value; OnPropertyChanged("Opacity"); }
        }

        public VMBaseCamp()
        {
            Opacity = 1.0;
        }
    }

    /// <summary>
    /// Same shape as VMBaseCamp, used for a parking location.
    /// </summary>
    public class VMParkingLocation : BaseViewModel
    {
        private Location _location;

        public Location Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location"); }
        }

        private double _opacity;

        public double Opacity
        {
            get { return _opacity; }
            set { _opacity = value; OnPropertyChanged("Opacity"); }
        }

        public VMParkingLocation()
        {
            Opacity = 1.0;
        }
    }
}
