/*
 * Code-behind for the news panel: releasing the left mouse button asks the VMNews in DataContext
 * to open the selected item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCNews : UserControl
    {
        public UCNews()
        {
            InitializeComponent();
        }

        private void News_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as VMNews)?.GoToSelectedNews();
        }
    }
}
