/*
 * Code-behind for an aircraft maintenance page that loads its XAML content and uses the
 * VMAircraftMaintenance2 it is given as its data context.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGAircraftMaintenance2.xaml
    /// </summary>
    public partial class PGAircraftMaintenance2 : PGBase
    {
        public PGAircraftMaintenance2(VMAircraftMaintenance2 vm)
        {
            InitializeComponent();

            this.DataContext = vm;
        }
    }
}
