/*
 * Encyclopedia page: it sets the view model as DataContext, builds the XAML, then gives the
 * machines view model the control that shows specific machine data.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGIndustriesEncyclopedia : PGBase
    {
        public PGIndustriesEncyclopedia(VMIndustriesEncyclopedia vm)
        {
            DataContext = vm;
            InitializeComponent();
            // This must follow InitializeComponent, since the named controls exist only after it
            // runs.
            vm.VMEncyclopediaMachines.SetupSpecificMachineDataUC(UCEncyclopediaMachines.UCMachineTypeEncyclopedia.SpecificMachineData);
        }
    }
}
