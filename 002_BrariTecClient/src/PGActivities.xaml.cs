/*
 * Code-behind for an activities page that loads its XAML content, then binds it to the
 * VMActivities passed in.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGActivities.xaml
    /// </summary>
    public partial class PGActivities : PGBase
    {
        #region Constructor
        public PGActivities(VMActivities vm)
        {
            InitializeComponent();

            DataContext = vm;
        }
        #endregion
    }
}
