/*
 * Shows the flight-tracking page, whose tabs share one map control that is moved into the selected
 * tab's container rather than rebuilt per tab. The selection handler re-parents the map and stamps
 * the time, and the preview handler uses that stamp to cancel tab changes within one second of the
 * last one.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGFlightTracking2 : PGBase
    {
        private VMFlightTracking2 _vm;

        public RadMap RadMap { get; set; }

        private UCFlightTrackingMapOnly _mapUserControl;

        private System.Windows.Controls.Grid _mapCurrentGrid;

        public PGFlightTracking2(VMFlightTracking2 vm)
        {
            _vm = vm;

            _mapUserControl = new UCFlightTrackingMapOnly();
            RadMap = _mapUserControl.RadMap;

            InitializeComponent();

            this.DataContext = vm;

            this.IsVisibleChanged += PGFlightTracking2_IsVisibleChanged;
        }

        private void PGFlightTracking2_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VMSimStatus.Instance.UpdateSimStatus();
        }

        private DateTime _lastSelectionChanged;

        private void RadTabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            var selectedIndex = (sender as Telerik.Windows.Controls.RadTabControl).SelectedIndex;

            (_mapUserControl.Parent as System.Windows.Controls.Grid)?.Children.Remove(_mapUserControl);
                
            // Indexes 0, 1 and 2 host the map in the mini map, map tab and score tab; any other
            // index leaves it detached.
            if(selectedIndex == 0)
            {
                this.UCFlightTrackingTabFlightData.MiniMap.MapContainer.Children.Add(_mapUserControl);
            }
            else if(selectedIndex == 1)
            {
                this.UCFlightTrackingTabMap.MapContainer.Children.Add(_mapUserControl);
            }
            else if (selectedIndex == 2)
            {
                this.UCFlightTrackingTabScore.MapContainer.Children.Add(_mapUserControl);
            }
            _lastSelectionChanged = DateTime.UtcNow;
        }
        
        private void RadTabControl_PreviewSelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // Example: a change at 10.0 s cancels a click at 10.4 s but not one at 11.2 s; before
            // any change the field is DateTime.MinValue, so the first change passes.
            if (DateTime.UtcNow - _lastSelectionChanged < TimeSpan.FromSeconds(1))
            {
                e.Handled = true;
            }
        }
    }
}
