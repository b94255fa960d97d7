/*
 * Opens a map window for a charter's or a cargo's points of interest.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WPOIs.xaml
    /// </summary>
    public partial class WPOIs : WindowBase
    {
        public WPOIs(Charter charter)
        {
            InitializeComponent();
            // The RadMap is passed in so each POI can generate its ellipse against this map;
            // Helper.SetupMap runs afterwards.
            this.DataContext = new VMPOIsWindow(charter, RadMap);

            Helper.SetupMap(RadMap);
        }

        public WPOIs(Cargo cargo)
        {
            InitializeComponent();
            this.DataContext = new VMPOIsWindow(cargo, RadMap);

            Helper.SetupMap(RadMap);
        }
    }
}
