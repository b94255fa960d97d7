/*
 * Shows mail for the bound view model. Each change in the search box copies its full text to the
 * view model's SearchText, so the view model sees every keystroke.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGMails.xaml
    /// </summary>
    public partial class PGMails : PGBase
    {
        VMMails _vm;

        public PGMails(VMMails vm)
        {
            InitializeComponent();
            _vm = vm;
            DataContext = _vm;
        }

        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _vm.SearchText = SearchTextBox.Text;
        }
    }
}
