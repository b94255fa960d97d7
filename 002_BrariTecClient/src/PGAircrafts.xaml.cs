/*
 * Binds the aircraft list view model. When the current world is human only, it clears the list
 * grid's child table definitions, so rows offer no nested tables.
 */
using System.Windows;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGAircrafts.xaml
    /// </summary>
    /// 
    public partial class PGAircrafts : PGBase
    {
        public PGAircrafts(VMAircrafts vm)
        {
            InitializeComponent();
            DataContext = vm;

            if (GlobalData.Instance.CurrentWorld.IsHumanOnly)
                UCAircraftsList.RadGridView1.ChildTableDefinitions.Clear();
        }
    }
}
