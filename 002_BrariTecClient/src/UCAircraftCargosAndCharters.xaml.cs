/*
 * UserControl whose constructor only loads its XAML; it sets no DataContext, so WPF inheritance
 * gives it its parent's.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftCargosAndCharters.xaml
    /// </summary>
    public partial class UCAircraftCargosAndCharters : UserControl
    {
        public UCAircraftCargosAndCharters()
        {
            InitializeComponent();
        }
    }
}
