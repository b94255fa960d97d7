/*
 * Loads the control's XAML; nothing beyond the markup's own bindings is added in code.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPreparePayloads : UserControl
    {
        #region Constructor

        public UCAircraftPreparePayloads()
        {
            InitializeComponent();
        }

        #endregion
    }
}
