/*
 * Simulates an ore detector carried as cargo. When any cargo holds the detector merchandise, one
 * OreDetection is created per ore type. Each sim sample passed to Compute moves a fixed-size
 * ellipse on the map to the aircraft position and checks radio altitude. When the aircraft is low
 * enough, Compute asks every OreDetection for the deposit value at the current latitude and
 * longitude. Readings and altitude warnings go to the shared instruction display under
 * WEB_SOCKET_ID, while OreDetections and MapEllipses are observable collections the view can bind
 * to.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class EventTrackerOreDetector : BaseViewModel
    {
        /// <summary>
        /// Holds the latest deposit reading for one ore type and plays an enter or exit sound when
        /// the reading crosses MIN_RELIABLE_DENSITY_VALUE.
        /// </summary>
        public class OreDetection : BaseViewModel
        {
            private const double MIN_RELIABLE_DENSITY_VALUE = 0.7;

            public MerchandiseType MerchandiseType { get; set; }

            private double _value;
            public double Value
            {
                get { return _value;  }
                set 
                { 
                    _value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }


            public OreDetection(MerchandiseType merchandiseType)
            {
                this.MerchandiseType = merchandiseType;
            }

            /// <summary>
            /// Value starts at 0, so the first reading at or above 0.7 plays the entered sound.
            /// Example: 0.65 then 0.72 plays entered; 0.72 then 0.71 plays nothing; 0.71 then 0.69
            /// plays exited. The merchandise short id is cast to int to select the ore in the
            /// lookup.
            /// </summary>
            public void Compute(SimAircraftStatus e, bool playSound = true)
            {
                var oldValue = this.Value;
                var newValue = SharedIndustryBusiness.GetOreDepositValue(e.Latitude, e.Longitude, (int)this.MerchandiseType.ShortId);

                if (oldValue < MIN_RELIABLE_DENSITY_VALUE && newValue >= MIN_RELIABLE_DENSITY_VALUE)
                {
                    Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3", false, -1);
                }
                else if (oldValue >= MIN_RELIABLE_DENSITY_VALUE && newValue < MIN_RELIABLE_DENSITY_VALUE)
                {
                    Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", false, -1);
                }

                this.Value = newValue;
            }
        }

        /// <summary>
        /// Key for the single instruction line this detector writes. The altitude warning and the
        /// density readout share it, so whichever is written last replaces the other.
        /// </summary>
        public const string WEB_SOCKET_ID = "ORE_DETECTOR";
        public const int DETECTION_MAX_ALTITUDE_ABOVE_GROUND_FT = 300;
        private const double ORE_DETECTION_RADIUS_NM = 0.5;

        private bool _isAvailable;
        public bool IsAvailable
        {
            get { return _isAvailable; }
            set
            {
                _isAvailable = value;
                OnPropertyChanged(nameof(IsAvailable));
            }
        }

        private SimAircraftStatus _simAircraftStatus;
        public SimAircraftStatus SimAircraftStatus
        {
            get { return _simAircraftStatus; }
            set
            {
                _simAircraftStatus = value;
                OnPropertyChanged(nameof(SimAircraftStatus));
            }
        }

        private string _currentAircraftPositionDisplay;
        public string CurrentAircraftPositionDisplay
        {
            get { return _currentAircraftPositionDisplay; }
            set
            {
                _currentAircraftPositionDisplay = value;
                OnPropertyChanged(nameof(CurrentAircraftPositionDisplay));
            }
        }

        private bool _showWrongAltitude;
        public bool ShowWrongAltitude
        {
            get { return _showWrongAltitude; }
            set
            {
                _showWrongAltitude = value;
                OnPropertyChanged(nameof(ShowWrongAltitude));
            }
        }

        private string _altitudeDisplay;
        public string WrongAltitudeDisplay
        {
            get { return _altitudeDisplay; }
            set
            {
                _altitudeDisplay = value;
                OnPropertyChanged(nameof(WrongAltitudeDisplay));
            }
        }

        private bool _showDetections;
        public bool ShowDetections
        {
            get { return _showDetections; }
            set
            {
                _showDetections = value;
                OnPropertyChanged(nameof(ShowDetections));
            }
        }

        public ObservableRangeCollection<OreDetection> OreDetections { get; set; }
        public ObservableRangeCollection<object> MapEllipses { get; set; }  

        private MapEllipse _mapEllipse;

        /// <summary>
        /// Returns early when no cargo carries the detector, leaving both collections empty and
        /// IsAvailable false. Compute then only records the status.
        /// </summary>
        public EventTrackerOreDetector(List<BrariTec.Api.Cargo> cargos)
        {
            this.OreDetections = new ObservableRangeCollection<OreDetection>();
            this.MapEllipses = new ObservableRangeCollection<object>();
            this.IsAvailable = cargos.Any(c => c.Merchandise != null && c.Merchandise.MerchandiseType.ShortId == MerchandiseTypeShortId.OreDetector);
            if (!this.IsAvailable)
            {
                return;
            }

            WrongAltitudeDisplay = $"Fly below {DETECTION_MAX_ALTITUDE_ABOVE_GROUND_FT} ft to detect ore deposits.";


            // One detection per ore merchandise type, ordered by name, which also fixes the order
            // of the density readout.
            var merchandiseTypes = IndustryBusiness.AllMerchandiseTypes
                .Where(t => t.IsOre)
                .OrderBy(t => t.Name)
                .Select(t => new OreDetection(t))
                .ToList();
            this.OreDetections.AddRange(merchandiseTypes);


        }

        public void Compute(SimAircraftStatus e)
        {
            // Stored before the availability and null checks. The bound status therefore updates
            // even when the detector is unavailable, and it becomes null when e is null.
            this.SimAircraftStatus = e;

            if (!IsAvailable || e == null)
            {
                return;
            }

            // The ellipse is built once, on the first usable sample, and added to MapEllipses;
            // later samples only move it.
            if (_mapEllipse == null)
            {
                _mapEllipse = new MapEllipse();
                // An alpha of 15 out of 255 gives a mostly transparent orange fill under a solid
                // dark orange outline.
                _mapEllipse.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(15, 255, 140, 0));
                _mapEllipse.Stroke = System.Windows.Media.Brushes.DarkOrange;
                _mapEllipse.StrokeThickness = 2;
                    
                // Width and height use the same value, so the shape is a circle sized from
                // ORE_DETECTION_RADIUS_NM converted by NMToMiles.
                double width = SharedFormulae.NMToMiles(ORE_DETECTION_RADIUS_NM);
                _mapEllipse.Width = width;
                _mapEllipse.Height = width;
                this.MapEllipses.Add(_mapEllipse);
            }

            // Recomputed on every sample from the current latitude and longitude and the ellipse
            // size.
            _mapEllipse.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(e.Latitude, e.Longitude, _mapEllipse.Width, _mapEllipse.Height);
            

            // Above 300 ft radio altitude no detection runs, so each OreDetection keeps its last
            // Value. When the aircraft comes back down, the sound check compares against that
            // older reading.
            this.ShowWrongAltitude = e.RadioAltitude > 300;
            CurrentAircraftPositionDisplay = $"lat:{e.Latitude:N5} lng:{e.Longitude:N5} alt:{e.RadioAltitude:N0}ft";

            if (this.ShowWrongAltitude)
            {
                VMFlightTracking2.Instance.SetInstruction(WEB_SOCKET_ID, this.WrongAltitudeDisplay, true);
                this.ShowDetections = false;
            }
            else
            {
                this.ShowDetections = true;

                // Values and threshold sounds change only while the aircraft is below the altitude
                // limit.
                foreach (var detection in this.OreDetections)
                {
                    detection.Compute(e);
                }

                // Each entry is the ore name followed by its Value formatted as a whole
                // percentage, so 0.723 shows as 72%. Entries follow the name order of
                // OreDetections.
                var detectionValues = string.Join(", ", this.OreDetections.Select(d => $"{d.MerchandiseType.Name} {d.Value:P0}"));
                VMFlightTracking2.Instance.SetInstruction(WEB_SOCKET_ID, "Ore density: " + detectionValues, false);
            }
        }
    }
}
