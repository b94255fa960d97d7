/*
 * Industry dashboard page: it builds its XAML, binds the view model and records industries as the
 * last dashboard shown in local settings.
 */
namespace BrariTec.Client
{
    public partial class PGIndustryDashboard : PGBase
    {
        public PGIndustryDashboard(VMIndustryDashboard vm)
        {
            InitializeComponent();
            DataContext = vm;
            LocalConf.Current.SetLastDashboard(LocalConf.DashboardEnum.Industries);
        }
    }
}
