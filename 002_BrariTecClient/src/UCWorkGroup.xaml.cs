using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCWorkGroup.xaml
    /// </summary>
    public partial class UCWorkGroup : UserControl
    {
        /// <summary>
        /// Code-behind only; the layout and bindings are in the XAML.
        /// </summary>
        public UCWorkGroup()
        {
            InitializeComponent();
        }
    }
}
