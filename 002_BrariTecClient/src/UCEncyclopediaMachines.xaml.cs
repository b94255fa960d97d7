/*
 * Code-behind for the machines encyclopedia view; it only loads its XAML.
 */
using BrariTec.Api;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCEncyclopediaMachines : UserControl
    {
        public UCEncyclopediaMachines()
        {
            InitializeComponent();
        }
    }
}
