/*
 * Hosts the aircraft transport dialog and binds the VMTransportAircraft the caller built; the view
 * model's Window property is left for the caller to set.
 */
#region

using BrariTec.Client;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace BrariTec.Client
{
    /// <summary>
    ///     Interaction logic for WTransportAircraft.xaml
    /// </summary>
    public partial class WTransportAircraft : WindowBase
    {
        #region Constructors and Destructors

        public WTransportAircraft(VMTransportAircraft vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        #endregion
    }
}
