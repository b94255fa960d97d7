/*
 * Page whose XAML binds to a VMRegisterFlight built by the caller; the constructor loads the
 * components, then sets it as data context.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGRegisterFlight.xaml
    /// </summary>
    public partial class PGRegisterFlight : Page
    {
        #region Constructor
        public PGRegisterFlight(VMRegisterFlight vm)
        {
            InitializeComponent();

            this.DataContext = vm;
        }
        #endregion
    }
}
