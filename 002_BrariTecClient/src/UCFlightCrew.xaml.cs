using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightCrew.xaml
    /// </summary>
    public partial class UCFlightCrew : UserControl
    {
        /// <summary>
        /// Only builds the crew view from its XAML.
        /// </summary>
        public UCFlightCrew()
        {
            InitializeComponent();
        }
    }
}
