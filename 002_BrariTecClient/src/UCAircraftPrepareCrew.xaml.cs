/*
 * Loads the control's XAML layout; all content and bindings live in that markup.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAircraftPrepareCrew : UserControl
    {
        #region Constructor

        public UCAircraftPrepareCrew()
        {
            InitializeComponent();
        }

        #endregion
    }
}
