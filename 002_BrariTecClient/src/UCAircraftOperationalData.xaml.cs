/*
 * UserControl that only loads its XAML in the constructor; it sets no DataContext of its own, so
 * it uses its parent's.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftOperationalData.xaml
    /// </summary>
    public partial class UCAircraftOperationalData : UserControl
    {
        #region Constructors

        public UCAircraftOperationalData()
        {
            InitializeComponent();
        }

        #endregion

    }
}
