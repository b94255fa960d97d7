using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// The view model used by UCRegularRouteHeatMaps
    /// </summary>
    public class VMRegularRouteHeatMap : BaseViewModel
    {
        private Api.Airport _airport;
        private string _airportDisplay;
        private bool _isCargo;

        /// <summary>
        /// An airport
        /// </summary>
        public Api.Airport Airport
        {
            get { return _airport; }
            set
            {
                _airport = value;
                this.OnPropertyChanged("Airport");
            }
        }

        /// <summary>
        /// The display for the airport
        /// </summary>
        public string AirportDisplay
        {
            get { return _airportDisplay; }
            set
            {

                _airportDisplay = value;
                this.OnPropertyChanged("AirportDisplay");
            }
        }

        /// <summary>
        /// The 7 days of week
        /// </summary>
        public VMDayMap[] Days { get; set; }

        private VMHourCell _selectedHourCell;
        private VMRegularRouteEdit _parentVM;

        public VMRegularRouteHeatMap(VMRegularRouteEdit parentVM, bool isCargo)
        {
            _isCargo = isCargo;
            _parentVM = parentVM;
            // Days is indexed by the DayOfWeek value, so Days[0] is Sunday and Days[6] is
            // Saturday; SetAirport relies on this when it reads values[i, j].
            this.Days = new VMDayMap[7];
            for (int i = 0; i < this.Days.Length; i++)
            {
                this.Days[i] = new VMDayMap(this, (DayOfWeek)i, _isCargo);
            }
        }

        /// <summary>
        /// Sets the airport
        /// </summary>
        /// <param name="airport"></param>
        public void SetAirport(Api.Airport airport)
        {
            this.Airport = airport;
            // A null airport is still stored and raises the change event, but AirportDisplay and
            // the cell values keep their earlier contents.
            if (airport == null) return;
            int timezone = 0;
            if (airport.TimeOffsetInSec != null)
                timezone = (int)(airport.TimeOffsetInSec.Value / 60.0 / 60.0);
            // The format gives "+2" for positive, "-5" for negative and "0" for zero offsets.
            this.AirportDisplay = string.Format("{0} timezone: {1:+#;-#;0}", airport.ICAO, timezone);
            // The grid is read as [day, hour] with 7 rows of 24. The first index is used as the
            // DayOfWeek value, so row 0 is Sunday.
            double[,] values = _isCargo ? SharedHeatmapBusiness.GenerateAirportWeeklyCargoHeatmap(airport.Id, timezone) :  SharedHeatmapBusiness.GenerateAirportWeeklyPAXHeatmap(airport.Id, timezone);
            for (int i = 0; i < 7; i++)
            {
                // This is the day's total, passed to each cell. SetValue stores only the raw
                // value, so the cells are not scaled by this sum.
                double sum = 0;
                for (int j = 0; j < 24; j++)
                {
                    sum += values[i, j];
                }
                for (int j = 0; j < 24; j++)
                {
                    this.Days[i].HourCells[j].SetValue(values[i, j], sum);
                }
            }
        }

        /// <summary>
        /// Selects a hour cell
        /// </summary>
        /// <param name="selectedHourCell"></param>
        private void Select(VMHourCell selectedHourCell)
        {
            // Only one cell stays selected across the whole week; the old one is cleared first.
            if (_selectedHourCell != null)
                _selectedHourCell.IsSelected = false;
            _selectedHourCell = selectedHourCell;
            if(_selectedHourCell != null)
                _selectedHourCell.IsSelected = true;
            // This dereferences _selectedHourCell, so a null argument throws here even after the
            // null check above.
            _parentVM.SelectDepartureTimeFromHeatMap(_selectedHourCell.ParentVM.Day, _selectedHourCell.Hour);
        }

        /// <summary>
        /// Updates the hour cells
        /// </summary>
        /// <param name="selectedDay"></param>
        /// <param name="monday"></param>
        /// <param name="tuesday"></param>
        /// <param name="wednesday"></param>
        /// <param name="thursday"></param>
        /// <param name="friday"></param>
        /// <param name="saturday"></param>
        /// <param name="sunday"></param>
        /// <param name="hour"></param>
        public VMHourCell Update(DayOfWeek? selectedDay, bool monday, bool tuesday, bool wednesday, bool thursday, bool friday, bool saturday, bool sunday, double hour)
        {
            VMHourCell selectedVmHourCell = null;
            foreach (var day in Days)
            {
                day.IsEnabled = false;
                if (day.Day == DayOfWeek.Monday && monday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Tuesday && tuesday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Wednesday && wednesday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Thursday && thursday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Friday && friday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Saturday && saturday)
                    day.IsEnabled = true;
                else if (day.Day == DayOfWeek.Sunday && sunday)
                    day.IsEnabled = true;
                foreach (var hourCell in day.HourCells)
                {
                    // ComputeColor reads day.IsEnabled, so it must run after that flag has been
                    // set for this day.
                    hourCell.ComputeColor();
                    hourCell.IsHighlighted = hourCell.Hour == (int)hour;
                    hourCell.IsSelected = hourCell.Hour == (int)hour && day.IsEnabled && day.Day == selectedDay;
                    if (hourCell.IsSelected)
                    {
                        selectedVmHourCell = hourCell;
                    }

                    // While the route can be edited, every cell stays clickable. Otherwise only
                    // the highlighted hour on an enabled day can be clicked.
                    if (_parentVM.CanEditRoute)
                    {
                        hourCell.IsEnabled = true;
                    }
                    else
                    {
                        hourCell.IsEnabled = hourCell.IsHighlighted && day.IsEnabled;
                    }
                        
                }
            }

            return selectedVmHourCell;
        }

        /// <summary>
        /// Unselects the hour cell
        /// </summary>
        public void UnselectHourCell()
        {
            if (_selectedHourCell != null)
                _selectedHourCell.IsSelected = false;
            _selectedHourCell = null;
        }

        /// <summary>
        /// The view model represening the 24 hours of the a day in the heat map
        /// </summary>
        public class VMDayMap : BaseViewModel
        {
            private bool _isEnabled;

            /// <summary>
            /// The 24 hour cells of the day
            /// </summary>
            public VMHourCell[] HourCells { get; set; }

            /// <summary>
            /// The week day
            /// </summary>
            public DayOfWeek Day { get; set; }

            /// <summary>
            /// The parent vm
            /// </summary>
            public VMRegularRouteHeatMap ParentVM { get; set; }

            /// <summary>
            /// Gets or sets whether this is enabled or not (taken from the day of week check boxes)
            /// </summary>
            public bool IsEnabled
            {
                get { return _isEnabled; }
                set
                {
                    _isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }

            /// <summary>
            /// Ctr
            /// </summary>
            /// <param name="parentVM"></param>
            /// <param name="day"></param>
            public VMDayMap(VMRegularRouteHeatMap parentVM, DayOfWeek day, bool isCargo)
            {
                ParentVM = parentVM;
                Day = day;
                // HourCells[h] holds hour h, from 0 to 23.
                HourCells = new VMHourCell[24];
                for (int i = 0; i < HourCells.Length; i++)
                {
                    HourCells[i] = new VMHourCell(this, i, isCargo);
                }
            }
        }

        /// <summary>
        /// The view model representing one hour of the day of the heatmap
        /// </summary>
        public class VMHourCell : BaseViewModel
        {

            private double _value;
            private string _color;
            private string _tooltip;
            private bool _isSelected;
            private bool _isHighlighted;
            private bool _isEnabled;
            private bool _isCargo;

            /// <summary>
            /// The percentage for this hour
            /// </summary>
            public double Value
            {
                get { return _value; }
                set
                {
                    _value = value;
                    this.OnPropertyChanged("Value");
                }
            }

            /// <summary>
            /// The color to display
            /// </summary>
            public string Color
            {
                get { return _color; }
                set
                {
                    _color = value;
                    this.OnPropertyChanged("Color");
                }
            }

            /// <summary>
            /// The tooltip
            /// </summary>
            public string ToolTip
            {
                get { return _tooltip; }
                set
                {
                    _tooltip = value;
                    this.OnPropertyChanged("ToolTip");
                }
            }

            /// <summary>
            /// Whether the cell is selected or not
            /// </summary>
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }

            /// <summary>
            /// Whether the cell is highlighted or not
            /// </summary>
            public bool IsHighlighted
            {
                get { return _isHighlighted; }
                set
                {
                    _isHighlighted = value;
                    this.OnPropertyChanged("IsHighlighted");
                }
            }

            /// <summary>
            /// Gets or sets whether this cell is enabled or not
            /// </summary>
            public bool IsEnabled
            {
                get { return _isEnabled; }
                set
                {
                    _isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }

            /// <summary>
            /// The command to select the cell
            /// </summary>
            public BaseCommand SelectCommand { get; set; }

            /// <summary>
            /// the hour of the day this represent
            /// </summary>
            public int Hour { get; set; }

            /// <summary>
            /// The parent view model
            /// </summary>
            public VMDayMap ParentVM { get; set; }

            /// <summary>
            /// Ctr
            /// </summary>
            /// <param name="parentVM"></param>
            /// <param name="hour"></param>
            public VMHourCell(VMDayMap parentVM, int hour, bool isCargo)
            {
                this.Hour = hour;
                _isCargo = isCargo;
                this.ParentVM = parentVM;
                this.SelectCommand = new BaseCommand(Select);
            }

            /// <summary>
            /// Called when the cell is selected
            /// </summary>
            private void Select()
            {
                // The selection is made first, so the color is recomputed with IsSelected already
                // updated.
                this.ParentVM.ParentVM.Select(this);
                this.ComputeColor();
            }

            /// <summary>
            /// Sets the value and refreshes the tooltip
            /// </summary>
            /// <param name="val"></param>
            /// <param name="sum"></param>
            public void SetValue(double val, double sum)
            {
                this.Value = val;
                this.ComputeColor();
                string flightType = (_isCargo ? "Cargos" : "PAX");
                // The {3:P0} format multiplies by 100, so Value is expected as a fraction: 0.25 is
                // shown as "25 %" (the exact text depends on the culture).
                this.ToolTip = string.Format("Departure {0} heatmap: {1:N0}h-{2:N0}h: {3:P0}", flightType, Hour, Hour + 1, Value);
            }

            /// <summary>
            /// Computes the color to display
            /// </summary>
            public void ComputeColor()
            {
                // The cast assumes a Value between 0 and 1: 0.5 gives 127 (0x7F). The cast
                // truncates, and a value above 1 does not saturate.
                byte c = (byte)(this.Value * 255);
                // Gives the byte as two upper-case hex digits with no separator, for example "7F".
                string hex = BitConverter.ToString(new byte[] { c });
                // The 8-digit string is #AARRGGBB, so the demand byte sets the alpha: green on
                // enabled days and black on disabled ones, more opaque as demand rises.
                if (ParentVM.IsEnabled)
                    this.Color = "#" + hex + "00FF00";
                else
                    this.Color = "#" + hex + "000000";
            }
        }

    }
}
