/*
 * Code-behind for the trading hall map. Each map layer's selection handler copies the clicked
 * airport, merchandise or demand into the VMTradingHall data context, clears that layer's own
 * selection, and scrolls the matching supply or demand grid on the enclosing PGTradingHall page.
 * The handlers reach that page with ParentOfType, so the control must sit inside a PGTradingHall.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCTradingHallMap.xaml
    /// </summary>
    public partial class UCTradingHallMap : UserControl
    {
        public UCTradingHallMap()
        {
            InitializeComponent();
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VMTradingHall context = DataContext as VMTradingHall;

            // Only events that add an item do anything; an event with nothing added, such as one
            // the clear below can raise, is ignored.
            if (e.AddedItems.Count > 0)
            {
                AirportMapVM vm = e.AddedItems[0] as AirportMapVM;
                context.SelectedAirport = vm;

                // The view model is read after the airport is assigned. A selected merchandise
                // wins over a selected demand, and when neither is set no grid scrolls.
                if (context.SelectedMerchandise != null)
                {
                    PGTradingHall p = this.ParentOfType<PGTradingHall>();
                    p.UCTradingHallSupply.RadGridView.ScrollIntoView(context.SelectedMerchandise);
                }
                else if (context.SelectedDemand != null)
                {
                    PGTradingHall p = this.ParentOfType<PGTradingHall>();
                    p.UCTradingHallDemand.RadGridView.ScrollIntoView(context.SelectedDemand);
                }

                // Clearing the layer selection lets the same marker be clicked again and raise a
                // new event.
                AirportsLayer.SelectedItems.Clear();

            }
        }

        private void MerchandisesLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VMTradingHall context = DataContext as VMTradingHall;

            if (e.AddedItems.Count > 0)
            {
                // Merchandise markers drive the supply grid, while demand markers below drive the
                // demand grid.
                VMMerchandise vm = e.AddedItems[0] as VMMerchandise;
                context.SelectedMerchandise = vm;
                MerchandisesLayer.SelectedItems.Clear();

                PGTradingHall p = this.ParentOfType<PGTradingHall>();
                p.UCTradingHallSupply.RadGridView.ScrollIntoView(vm);
            }
        }

        private void DemandsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VMTradingHall context = DataContext as VMTradingHall;

            if (e.AddedItems.Count > 0)
            {
                VMDemand vm = e.AddedItems[0] as VMDemand;
                context.SelectedDemand = vm;
                DemandsLayer.SelectedItems.Clear();

                PGTradingHall nav = this.ParentOfType<PGTradingHall>();
                nav.UCTradingHallDemand.RadGridView.ScrollIntoView(vm);
            }
        }
    }
}
