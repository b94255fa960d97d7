/*
 * Binds the load company view model. Its data loading starts from the page's Loaded event, which
 * WPF raises again each time the page re-enters the visual tree.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGLoadCompany.xaml
    /// </summary>
    /// 
    public partial class PGLoadCompany : PGBase
    {
        public PGLoadCompany(VMLoadCompany vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMLoadCompany).LoadDataAsync();
        }
    }
}
