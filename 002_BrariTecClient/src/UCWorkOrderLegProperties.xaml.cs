/*
 * Code-behind for a user control; the constructor only loads its XAML markup, and the class
 * declares no members or logic of its own.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegProperties.xaml
    /// </summary>
    public partial class UCWorkOrderLegProperties : UserControl
    {
        public UCWorkOrderLegProperties()
        {
            InitializeComponent();
        }
    }
}
