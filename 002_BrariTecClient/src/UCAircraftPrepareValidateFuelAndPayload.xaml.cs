/*
 * Loads this control's XAML layout; all content and data bindings are defined in the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareValidateFuelAndPayload : UserControl
    {
        #region Constructor

        public UCAircraftPrepareValidateFuelAndPayload()
        {
            InitializeComponent();
        }

        #endregion
    }
}
