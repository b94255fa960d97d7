/*
 * Loads the control's XAML layout; its content and bindings live there.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAirportTabFactories : UserControl
    {
        #region Constructor

        public UCAirportTabFactories()
        {
            InitializeComponent();
        }

        #endregion
    }
}
