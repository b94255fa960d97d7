/*
 * Draws an owned airport's boosts as rings of coloured arcs added to the control's Grid. Compute
 * runs whenever DataContext changes. It reads the AirportMapVM's ownership boosts and stops early
 * if the view model, the ownership or the boost list is null or the list is empty. Each boost type
 * gets its own angular sector, placed by its Order. Each level of a boost adds one concentric arc
 * filled with the type's colour string, and every arc carries a tooltip of the type name plus the
 * effect text from UCBoostLevel.GetCurrentBoostDisplay.
 */
using System.Windows;
using System.Windows.Controls;

using System.Collections.Generic;
using System.Windows.Media;
using BrariTec.Api;
using Telerik.Windows.Shapes;

namespace BrariTec.Client
{
    public partial class UCAirportMapBoosts : UserControl
    {
        public UCAirportMapBoosts()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == "DataContext")
            {
                Compute();
            }
        }

        private void Compute()
        {
            AirportMapVM vm = this.DataContext as AirportMapVM;
            if (vm == null || vm.Ownership == null || vm.Ownership.Boosts == null || vm.Ownership.Boosts.Count == 0)
            {
                return;
            }

            List<AirportBoost> boosts = vm.Ownership.Boosts;
            int childDiameter = 30;
            int endAngle = 180;
            foreach (AirportBoost boost in boosts)
            {
                string tooltip = boost.BoostType.Name + "\r\n\r\n" + UCBoostLevel.GetCurrentBoostDisplay(boost, vm.Airport);
                // Each type takes a 30-degree slice counted from 180: for Order 2, startAngle =
                // 180 + 2*30 = 240 and childEndAngle = 180 + 3*30 = 270.
                int startAngle = endAngle + (boost.BoostType.Order * childDiameter);
                int childEndAngle = endAngle + ((boost.BoostType.Order + 1) * childDiameter);

                for (int i = 0; i < boost.Level; i++)
                {
                    // Level index 0 gives diameter 44 and index 2 gives 60, so higher levels form
                    // larger rings around the same centre.
                    int childOutherDiameter = 44 + (i * 8);
                    Arc arc = new Arc()
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        Diameter = childOutherDiameter,
                        Width = childOutherDiameter,
                        Height = childOutherDiameter,
                        ArcThickness = 4,
                        StrokeThickness = 1,
                        StartAngle = startAngle,
                        EndAngle = childEndAngle,
                        Stroke = Brushes.Black,
                        Fill = new SolidColorBrush((Color)(ColorConverter.ConvertFromString(boost.BoostType.Color))),
                        ToolTip = tooltip,
                    };
                    // A zero delay shows the tooltip as soon as the pointer enters the arc.
                    ToolTipService.SetInitialShowDelay(arc, 0);
                    Grid.Children.Add(arc);
                }
            }
        }
    }
}
