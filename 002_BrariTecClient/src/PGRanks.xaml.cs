/*
 * Builds the ranks page from its XAML and binds it to the given VMRanks view model.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGRanks : Page
    {
        public PGRanks(VMRanks vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }
    }
}
