/*
 * Dialog window for using a Travel Candy; it only binds the view model it is given.
 */
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls.Primitives;

namespace BrariTec.Client
{
    public partial class WUseTravelCandy : Window
    {
        public WUseTravelCandy(VMUseTravelCandy vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
