/*
 * Halloween event progress control that binds to the shared progress view model and refreshes it
 * from the current event each time the control becomes visible.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaktionslogik für UCWorldEventHalloweenProgress.xaml
    /// </summary>
    public partial class UCWorldEventHalloweenProgress : UserControl
    {
        public UCWorldEventHalloweenProgress()
        {
            InitializeComponent();
            this.DataContext = VMWorldEventHalloweenProgress.Instance;
        }

        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // The visibility event also fires when the control hides; a reload happens only on
            // showing.
            if (IsVisible)
            {
                VMWorldEventHalloweenProgress.Instance.Reload();
            }
        }
    }
}
