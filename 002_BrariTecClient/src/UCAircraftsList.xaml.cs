/*
 * The constructor only calls InitializeComponent to build the list control's XAML layout; no
 * properties or handlers are set up in code.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAircraftsList.xaml
    /// </summary>
    public partial class UCAircraftsList : UserControl
    {
        public UCAircraftsList()
        {
            InitializeComponent();
        }
    }


}
