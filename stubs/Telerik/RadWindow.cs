// Stand-in for Telerik UI for WPF: RadWindow, shown as a plain Window.
using System.ComponentModel;
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class RadWindow : Window
    {
        /// <summary>Whether the window may be closed; while false, closing it is cancelled.</summary>
        public bool CanClose { get; set; } = true;

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!CanClose)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }
    }
}
