/*
 * Loads the XAML layout; the markup carries every binding and visual of the control.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareFuel : UserControl
    {
        #region Constructor

        public UCAircraftPrepareFuel()
        {
            InitializeComponent();
        }

        #endregion
    }
}
