// Stand-in for Telerik UI for WPF: RadGridView and its helpers, shown as a plain DataGrid.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A DataGrid whose SelectionChanged is a plain event with SelectionChangeEventArgs. Grouping,
    /// hierarchy and export are not supported: those members do nothing.
    /// </summary>
    public class GridViewDataControl : DataGrid
    {
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        /// <summary>Raised when a new ItemsSource has been set.</summary>
        public event EventHandler<EventArgs> DataLoaded;

        public bool ShowGroupPanel { get; set; } = true;

        public Collection<object> ChildTableDefinitions { get; } = new Collection<object>();

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs());
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Export(Stream stream, GridViewExportOptions options)
        {
        }

        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public void ExpandAllHierarchyItems()
        {
        }

        public void CollapseAllHierarchyItems()
        {
        }
    }
}

namespace Telerik.Windows.Controls
{
    using System.Windows.Data;
    using Telerik.Windows.Controls.GridView;

    public class RadGridView : GridViewDataControl
    {
    }

    public class GridViewDataColumn : DataGridTextColumn
    {
        public BindingBase DataMemberBinding
        {
            get { return Binding; }
            set { Binding = value; }
        }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
    }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        public bool ShowColumnFooters { get; set; }

        public bool ShowColumnHeaders { get; set; }

        public bool ShowGroupFooters { get; set; }
    }

    public enum ExportFormat
    {
        Html,
        ExcelML,
    }

    public struct GridViewLength
    {
    }
}
