/*
 * Page that loads its markup, binds the given work-order view model, then passes the embedded map
 * to that model and to Helper.SetupMap.
 */
using System.Windows.Controls;
using BrariTec.Client;

namespace BrariTec.Client
{
    public partial class PGWorkOrder : PGBase
    {
        public PGWorkOrder(VMWorkOrder vm)
        {
            InitializeComponent();

            DataContext = vm;
            vm.VMMapData.SetMap(UCWorkOrderMap.Map);

            Helper.SetupMap(UCWorkOrderMap.Map);
        }
    }
}
