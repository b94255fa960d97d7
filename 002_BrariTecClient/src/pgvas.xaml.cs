/*
 * Page whose XAML binds to a VMVAs passed in by the caller; the constructor loads the components,
 * then sets it as data context.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGVAs.xaml
    /// </summary>
    public partial class PGVAs : Page
    {
        #region Constructor
        public PGVAs(VMVAs vm) : base()
        {
            InitializeComponent();
            this.DataContext = vm;
        }
        #endregion
    }
}
