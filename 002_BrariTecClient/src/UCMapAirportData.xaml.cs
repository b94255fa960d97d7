/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML content
 * through InitializeComponent.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCMapAirportData.xaml
    /// </summary>
    public partial class UCMapAirportData : UserControl
    {
        public UCMapAirportData()
        {
            InitializeComponent();
        }
    }
}
