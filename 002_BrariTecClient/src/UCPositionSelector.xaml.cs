using System.Windows.Controls;

namespace BrariTec.Client
{

    /// <summary>
    /// Interaction logic for UCPositionSelector.xaml
    /// </summary>
    public partial class UCPositionSelector : UserControl
    {
        /// <summary>
        /// Code-behind only; the behaviour is in the XAML.
        /// </summary>
        public UCPositionSelector()
        {
            InitializeComponent();
        }
    }
}
