/*
 * Passes map events to the VMFlightsMap data context: it computes an initial zoom once, and keeps
 * one selected aircraft in sync with the layer.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCFlightsRadMap : UserControl
	{
        #region Fields

        /// <summary>
        /// Set after the first zoom so that later resizes skip it.
        /// </summary>
        private bool _mapInited = false;

        #endregion Fields



        #region Constructors

        public UCFlightsRadMap()
		{
			this.InitializeComponent();

		}

		#endregion Constructors



		#region Methods

		private void map_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// At zero width, nothing is done and the next SizeChanged tries again.
			if (_mapInited || this.map.Width == 0)
				return;

			(this.DataContext as VMFlightsMap).ComputeInitialMapZoom();

			_mapInited = true;
		}

		private void AircraftsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var context = this.DataContext as VMFlightsMap;
			if (e.AddedItems.Count > 0)
			{
				// Clears the earlier aircraft from the layer's selection so only the newly added
				// one stays selected.
				if (context.SelectedAircraft != null && this.AircraftsLayer.SelectedItems != null)
				{
					this.AircraftsLayer.SelectedItems.Remove(context.SelectedAircraft);
				}
				context.SelectedAircraft = e.AddedItems[0] as VMFlightsMap.VMMapAircraft;
			}
			else
			{
				context.SelectedAircraft = null;
			}
		}

		#endregion Methods

	}

}
