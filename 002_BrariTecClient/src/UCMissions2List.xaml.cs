/*
 * Code-behind for a mission list built on a Telerik RadGridView. A check box expands or collapses
 * every hierarchy item and group of the grid at once. Each time the grid finishes loading data,
 * the box is reset to unchecked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCMissions2List.xaml
    /// </summary>
    public partial class UCMissions2List : UserControl
    {
        #region Fields

        /// <summary>
        /// Holds the grid used by the expand/collapse handler, taken from RadGridView1 again on
        /// each call.
        /// </summary>
        private GridViewDataControl _dataControl;
        #endregion

        #region Constructor
        public UCMissions2List()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        private void RadGridView1_DataLoaded(object sender, EventArgs e)
        {
            this.ExpandCollapseCheckBox.IsChecked = false;
        }

        private void ExpandCollapseCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this._dataControl = this.RadGridView1;

            if (_dataControl != null)
            {
                // Only an explicit true expands; false and the indeterminate null state both
                // collapse.
                if (this.ExpandCollapseCheckBox.IsChecked.HasValue && this.ExpandCollapseCheckBox.IsChecked.Value)
                {
                    _dataControl.ExpandAllHierarchyItems();
                    _dataControl.ExpandAllGroups();
                }
                else
                {
                    _dataControl.CollapseAllHierarchyItems();
                    _dataControl.CollapseAllGroups();
                }
            }
        }

        private void RadGridView1_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
        }
        #endregion
    }
}
