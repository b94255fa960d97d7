/*
 * Code-behind for a user control that only loads its XAML markup in the constructor and adds no
 * logic.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Gauge;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCPeopleDetails.xaml
    /// </summary>
    public partial class UCPeopleDetails : UserControl
    {
        public UCPeopleDetails()
        {
            InitializeComponent();
        }
    }
}
