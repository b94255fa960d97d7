// Stand-in for Telerik UI for WPF: RadWindow, shown as a plain Window.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class RadWindow : Window
    {
        /// <summary>Whether the window offers to be closed; kept, not enforced.</summary>
        public bool CanClose { get; set; } = true;
    }
}
