/*
 * Telerik RadWindow constructed with a Flight; it derives from RadWindow rather than the
 * WindowBase the other windows use, and its constructor loads the XAML components.
 */
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WFlightWindow.xaml
    /// </summary>
    public partial class WFlightWindow : Telerik.Windows.Controls.RadWindow
    {
        public WFlightWindow(Flight flight)
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
