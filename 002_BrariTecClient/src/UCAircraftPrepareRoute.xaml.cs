/*
 * Only initializes the XAML component; the control's behavior comes from its markup and bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareRoute : UserControl
    {
        #region Constructor

        public UCAircraftPrepareRoute()
        {
            InitializeComponent();
        }

        #endregion
    }
}
