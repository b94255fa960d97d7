using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCHeaderPAXCargo.xaml
    /// </summary>
    public partial class UCHeaderPAXCargo : UserControl
    {
        /// <summary>
        /// No DataContext is set here, so it is inherited from the parent element.
        /// </summary>
        public UCHeaderPAXCargo()
        {
            InitializeComponent();
        }
    }
}
