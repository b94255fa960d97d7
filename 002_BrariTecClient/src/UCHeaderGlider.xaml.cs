using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCHeaderGlider.xaml
    /// </summary>
    public partial class UCHeaderGlider : UserControl
    {
        /// <summary>
        /// Header shown for the glider mission type.
        /// </summary>
        public UCHeaderGlider()
        {
            InitializeComponent();
        }
    }
}
