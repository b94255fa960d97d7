/*
 * Initializes the XAML component only, leaving all content and bindings to the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareWeights : UserControl
    {
        #region Constructor

        public UCAircraftPrepareWeights()
        {
            InitializeComponent();
        }

        #endregion
    }
}
