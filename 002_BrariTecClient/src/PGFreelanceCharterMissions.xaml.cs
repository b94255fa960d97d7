/*
 * Page for charter missions: the constructor sets the given view model as DataContext and prepares
 * the map, and any later DataContext of that type gets its VMMissions2 attached to the map and
 * initialized.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class PGFreelanceCharterMissions : PGBase
{
    public PGFreelanceCharterMissions(VMFreelanceCharterMissions vm)
    {
        this.InitializeComponent();

        DataContext = vm;

        Helper.SetupMap(UCMissions2Map.map);
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);

        if(e.Property.Name == "DataContext" && DataContext is VMFreelanceCharterMissions)
        {
            var vm = (DataContext as VMFreelanceCharterMissions).VMMissions2;

            vm.SetupMap(UCMissions2Map.map);
            vm.Init();

        }
    }
}
