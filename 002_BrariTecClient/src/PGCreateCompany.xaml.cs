/*
 * Binds a new company creation view model, built from the given world, as the page's data context.
 */
namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGCreateCompany.xaml
    /// </summary>
    public partial class PGCreateCompany : PGBase
    {
        public PGCreateCompany(BrariTec.Api.World world)
        {
            InitializeComponent();
            DataContext = new VMCreateCompany(world);
        }
    }
}
