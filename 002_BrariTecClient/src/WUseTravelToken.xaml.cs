/*
 * Hosts the travel token dialog and binds a caller-built VMUseTravelToken; its Window, which the
 * success path closes, is not assigned here.
 */
#region

using BrariTec.Client;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace BrariTec.Client
{
    /// <summary>
    ///     Interaction logic for WUseTravelToken.xaml
    /// </summary>
    public partial class WUseTravelToken : WindowBase
    {
        #region Constructors and Destructors

        public WUseTravelToken(VMUseTravelToken vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        #endregion
    }
}
