/*
 * UserControl whose constructor only loads its XAML; with no DataContext set here, it inherits its
 * parent's.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftDetails.xaml
    /// </summary>
    public partial class UCAircraftDetails : UserControl
    {
        #region Constructors

        public UCAircraftDetails()
        {
            InitializeComponent();
        }

        #endregion
    }
}
