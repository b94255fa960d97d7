/*
 * Radio controls whose data context is the radio view model of the shared VMNavigation instance,
 * not one passed in.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCRadioControls.xaml
    /// </summary>
    public partial class UCRadioControls : UserControl
    {
        #region Constructor
        public UCRadioControls()
        {
            InitializeComponent();
            DataContext = VMNavigation.Instance.VMRadio;
        }
        #endregion
    }
}
