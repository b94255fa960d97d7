using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightScore.xaml
    /// </summary>
    public partial class UCFlightScore : UserControl
    {
        /// <summary>
        /// Only builds the flight score view from its XAML.
        /// </summary>
        public UCFlightScore()
        {
            InitializeComponent();
        }
    }
}
