using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightsRadGridView.xaml
    /// </summary>
    public partial class UCFlightsRadGridView
    {
        /// <summary>
        /// Builds the flights grid from XAML; the control has no logic of its own beyond the
        /// markup.
        /// </summary>
        public UCFlightsRadGridView()
        {
            InitializeComponent();
        }
    }
}
