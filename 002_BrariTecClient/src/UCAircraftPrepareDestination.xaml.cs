/*
 * Only loads the XAML layout, which holds all of this control's content and bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareDestination : UserControl
    {
        #region Constructor

        public UCAircraftPrepareDestination()
        {
            InitializeComponent();
        }

        #endregion
    }
}
