/*
 * Shortcut editor window that creates its own VMEditShortcuts, passing itself so the view model
 * can close it.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WEditShortcuts.xaml
    /// </summary>
    public partial class WEditShortcuts : Window
    {
        public WEditShortcuts()
        {
            InitializeComponent();
            DataContext = new VMEditShortcuts(this);
        }
    }
}
