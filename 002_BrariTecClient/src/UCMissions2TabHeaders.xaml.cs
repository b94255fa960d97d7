using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCMissions2TabHeaders.xaml
    /// </summary>
    public partial class UCMissions2TabHeaders : UserControl
    {
        /// <summary>
        /// No DataContext is set here, so it is inherited from the parent element.
        /// </summary>
        public UCMissions2TabHeaders()
        {
            InitializeComponent();
        }
    }
}
