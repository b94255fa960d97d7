/*
 * Groups the people at one map location into a marker that can collapse, and optionally moves it
 * with the aircraft at that location. Groups of more than five start collapsed behind a toggle
 * command. When the marker follows an aircraft, UnregisterEvents must be called to detach from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BrariTec.Client
{
    public class VMEmployeesGroups : BaseViewModel
    {
        private Telerik.Windows.Controls.Map.Location _telerikLocation;

        private bool _isExpanded;

        private VMGlobalAircraft _vmglobalAircraft;

        #region Public Properties

        public Telerik.Windows.Controls.Map.Location TelerikLocation
        {
            get { return _telerikLocation; }
            set
            {
                _telerikLocation = value;
                OnPropertyChanged("TelerikLocation");
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public List<PeopleVM> Employees { get; set; }

        public BaseCommand ToggleIsExpandedCommand { get; set; }

        public bool ShouldRegroup { get; set; }

        public int EmployeesCount { get; set; }

        public string BorderColor { get; set; }

        #endregion

        #region Constructor

        public VMEmployeesGroups(MLocation loc, List<PeopleVM> employees, bool register = true)
        {
            Employees = employees;
            TelerikLocation = new Telerik.Windows.Controls.Map.Location(loc.Latitude, loc.Longitude);
            // With register false, no aircraft is looked up. The marker stays at the given
            // coordinates, and UnregisterEvents does nothing.
            if (register)
            {
                // Adapted to live movement of aircrafts
                _vmglobalAircraft = loc.Aircraft;
                if (_vmglobalAircraft != null)
                {
                    _vmglobalAircraft.PropertyChanged += _vmglobalAircraft_PropertyChanged;
                    // A followed aircraft's current position replaces the coordinates from loc
                    // immediately.
                    TelerikLocation = new Telerik.Windows.Controls.Map.Location(_vmglobalAircraft.TelerikLocation.Latitude, _vmglobalAircraft.TelerikLocation.Longitude);
                }
            }
            // More than five people collapse the group. Six people give ShouldRegroup true,
            // IsExpanded false and a half-transparent black border; five or fewer start expanded
            // with a transparent border.
            ShouldRegroup = (employees.Count > 5);
            IsExpanded = !ShouldRegroup;
            if (ShouldRegroup)
                BorderColor = "#80000000";
            else
                BorderColor = "Transparent";
            ToggleIsExpandedCommand = new BaseCommand(() =>
            {
                IsExpanded = !IsExpanded;
            });
            // The count is taken once here, so later changes to the Employees list do not update
            // it.
            EmployeesCount = employees.Count();
        }

        #endregion

        public void UnregisterEvents()
        {
            if (_vmglobalAircraft != null)
            {
                _vmglobalAircraft.PropertyChanged -= _vmglobalAircraft_PropertyChanged;
            }
        }

        private void _vmglobalAircraft_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TelerikLocation")
            {
                TelerikLocation = new Telerik.Windows.Controls.Map.Location(_vmglobalAircraft.TelerikLocation.Latitude, _vmglobalAircraft.TelerikLocation.Longitude);
            }
        }

    }
}
