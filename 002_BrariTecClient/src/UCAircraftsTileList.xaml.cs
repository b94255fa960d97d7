/*
 * Code-behind whose only step is the constructor's InitializeComponent call, which builds the tile
 * list's XAML-defined visual tree; nothing else is configured here.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftsTileList.xaml
    /// </summary>
    public partial class UCAircraftsTileList : UserControl
    {
        #region Constructor

        public UCAircraftsTileList()
        {
            InitializeComponent();
        }

        #endregion
    }
}
