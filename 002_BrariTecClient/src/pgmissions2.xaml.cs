/*
 * Mission list page that binds the VMMissions2, then passes the embedded map control both to the
 * view model and to Helper for setup. This must follow InitializeComponent, which creates
 * UCMissions2Map. A template selector picks each mission leg's map pin.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGMissions2 : PGBase
    {
        private VMMissions2 _datacontext;
        public PGMissions2(VMMissions2 vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            _datacontext = vm;
            vm.SetupMap(UCMissions2Map.map);
            Helper.SetupMap(UCMissions2Map.map);
        }
    }

    public class PinDataTemplateSelector2 : DataTemplateSelector
    {
        public DataTemplate CargoTemplate { get; set; }
        public DataTemplate CharterTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;

            // A leg with one or more charters shows the charter pin; zero charters falls back to
            // the cargo template.
            if ((item as VMMissionLeg).Charters.Count > 0)
            {
                template = CharterTemplate;
            }
            else
            {
                template = CargoTemplate;
            }
            return template;
        }
    }
}
