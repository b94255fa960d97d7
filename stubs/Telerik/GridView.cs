// Stand-in for Telerik UI for WPF: RadGridView and its helpers, shown as a plain DataGrid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A DataGrid whose SelectionChanged is a plain event with SelectionChangeEventArgs. Grouping
    /// and hierarchy are not supported: those members do nothing.
    /// </summary>
    public class GridViewDataControl : DataGrid
    {
        private const string ExcelNs = "urn:schemas-microsoft-com:office:spreadsheet";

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

        /// <summary>
        /// Writes the visible bound columns in display order (a header row when ShowColumnHeaders
        /// is set) and one row per item, each cell the value at the column's binding path, as an
        /// HTML table or, for ExcelML, an Excel 2003 XML spreadsheet, in UTF-8. The grid has no
        /// column or group footers, so none are written.
        /// </summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            List<DataGridBoundColumn> columns = Columns.OfType<DataGridBoundColumn>().Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<object> items = Items.Cast<object>().Where(i => i != CollectionView.NewItemPlaceholder).ToList();

            if (options.Format == ExportFormat.ExcelML)
            {
                using (XmlWriter xml = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false }))
                {
                    xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                    xml.WriteStartElement("Workbook", ExcelNs);
                    xml.WriteAttributeString("xmlns", "ss", null, ExcelNs);
                    xml.WriteStartElement("Worksheet", ExcelNs);
                    xml.WriteAttributeString("Name", ExcelNs, "Sheet1");
                    xml.WriteStartElement("Table", ExcelNs);
                    if (options.ShowColumnHeaders)
                    {
                        WriteExcelRow(xml, columns.Select(c => c.Header));
                    }
                    foreach (object item in items)
                    {
                        WriteExcelRow(xml, columns.Select(c => ValueAt(item, c)));
                    }
                    xml.WriteEndDocument();
                }
                return;
            }

            StreamWriter html = new StreamWriter(stream, new UTF8Encoding(false));
            html.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body><table>");
            if (options.ShowColumnHeaders)
            {
                html.Write("<tr>" + string.Concat(columns.Select(c => "<th>" + WebUtility.HtmlEncode(c.Header?.ToString()) + "</th>")) + "</tr>");
            }
            foreach (object item in items)
            {
                html.Write("<tr>" + string.Concat(columns.Select(c => "<td>" + WebUtility.HtmlEncode(ValueAt(item, c)?.ToString()) + "</td>")) + "</tr>");
            }
            html.Write("</table></body></html>");
            html.Flush();
        }

        /// <summary>The value at the column's binding path ("" or "." being the item itself).</summary>
        private static object ValueAt(object item, DataGridBoundColumn column)
        {
            object value = item;
            foreach (string name in ((column.Binding as Binding)?.Path?.Path ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                value = value?.GetType().GetProperty(name)?.GetValue(value);
            }
            return value;
        }

        /// <summary>Numbers go in as Number cells (invariant digits), everything else as String.</summary>
        private static void WriteExcelRow(XmlWriter xml, IEnumerable<object> values)
        {
            xml.WriteStartElement("Row", ExcelNs);
            foreach (object value in values)
            {
                bool number = value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal;
                xml.WriteStartElement("Cell", ExcelNs);
                xml.WriteStartElement("Data", ExcelNs);
                xml.WriteAttributeString("Type", ExcelNs, number ? "Number" : "String");
                xml.WriteString(number ? Convert.ToString(value, CultureInfo.InvariantCulture) : value?.ToString());
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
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

    /// <summary>A column width, converting to and from the DataGrid's own DataGridLength.</summary>
    public struct GridViewLength
    {
        public double Value { get; set; }

        public DataGridLengthUnitType UnitType { get; set; }

        public static implicit operator DataGridLength(GridViewLength length)
        {
            return new DataGridLength(length.Value, length.UnitType);
        }

        public static implicit operator GridViewLength(DataGridLength length)
        {
            return new GridViewLength { Value = length.Value, UnitType = length.UnitType };
        }
    }
}
