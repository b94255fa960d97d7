/*
 * Code-behind for a user control whose constructor loads its XAML markup and adds no behavior.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegs.xaml
    /// </summary>
    public partial class UCWorkOrderLegs : UserControl
    {
        public UCWorkOrderLegs()
        {
            InitializeComponent();
        }
    }
}
