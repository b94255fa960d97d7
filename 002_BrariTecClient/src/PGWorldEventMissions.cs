/*
 * Page that binds its view model and hands the map inside UCMissions2Map to the nested VMMissions2
 * and to Helper.SetupMap, after InitializeComponent creates it.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logica di interazione per PGWorldEventMissions.xaml
    /// </summary>
    public partial class PGWorldEventMissions : PGBase
    {
        public PGWorldEventMissions(VMWorldEventMissions vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.VMMissions2.SetupMap(UCMissions2Map.map);
            Helper.SetupMap(UCMissions2Map.map);
        }
    }
}
