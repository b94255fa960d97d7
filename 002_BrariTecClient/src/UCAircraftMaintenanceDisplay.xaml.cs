/*
 * The constructor only builds the control's XAML-defined visual tree through InitializeComponent;
 * nothing else is set up in code.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAircraftMaintenanceDisplay.xaml
    /// </summary>
    public partial class UCAircraftMaintenanceDisplay : UserControl
    {
        public UCAircraftMaintenanceDisplay()
        {
            InitializeComponent();
        }
    }
}
