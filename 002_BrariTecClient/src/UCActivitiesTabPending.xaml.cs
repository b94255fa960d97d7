using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCActivitiesTabPending.xaml
    /// </summary>
    public partial class UCActivitiesTabPending : UserControl
    {
        /// <summary>
        /// Only loads the XAML; this control holds no logic.
        /// </summary>
        public UCActivitiesTabPending()
        {
            InitializeComponent();
        }
    }
}
