using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Persistence.Services;

namespace BrariTec.Client;

/// <summary>
/// Registered by RadGridViewBusiness.Init as the persistence provider of every RadGridView. A grid
/// keeps its columns (ColumnProxy), its sort (SortDescriptorProxy) and its groups
/// (GroupDescriptorProxy) between sessions; a column's unique name is its sort member path, the
/// path of its binding unless the markup sets another. The grid holds its filter as a predicate,
/// not as descriptors, so no FilterDescriptorProxy is kept.
/// </summary>
public class GridViewCustomPropertyProvider : ICustomPropertyProvider
{
    public CustomPropertyInfo[] GetCustomProperties()
    {
        return new[]
        {
            new CustomPropertyInfo("Columns", typeof(List<ColumnProxy>)),
            new CustomPropertyInfo("SortDescriptors", typeof(List<SortDescriptorProxy>)),
            new CustomPropertyInfo("GroupDescriptors", typeof(List<GroupDescriptorProxy>)),
        };
    }

    public object ProvideValue(CustomPropertyInfo customPropertyInfo, object context)
    {
        RadGridView grid = (RadGridView)context;
        switch (customPropertyInfo.Name)
        {
            case "Columns":
                return grid.Columns.Select(c => new ColumnProxy { UniqueName = c.SortMemberPath, DisplayOrder = c.DisplayIndex, Header = c.Header?.ToString(), Width = c.Width }).ToList();
            case "SortDescriptors":
                return grid.Items.SortDescriptions.Select(s => new SortDescriptorProxy { ColumnUniqueName = s.PropertyName, SortDirection = s.Direction }).ToList();
            case "GroupDescriptors":
                return grid.Items.GroupDescriptions.OfType<PropertyGroupDescription>().Select(g => new GroupDescriptorProxy { ColumnUniqueName = g.PropertyName, SortDirection = g.SortDescriptions.Count > 0 ? g.SortDescriptions[0].Direction : null }).ToList();
        }
        return null;
    }

    /// <summary>
    /// Columns are matched by unique name (columns without one, like template columns, keep the
    /// places left over); sort and groups replace the grid's own.
    /// </summary>
    public void RestoreValue(CustomPropertyInfo customPropertyInfo, object context, object value)
    {
        RadGridView grid = (RadGridView)context;
        switch (customPropertyInfo.Name)
        {
            case "Columns":
                foreach (ColumnProxy proxy in ((List<ColumnProxy>)value).Where(p => !string.IsNullOrEmpty(p.UniqueName)).OrderBy(p => p.DisplayOrder))
                {
                    DataGridColumn column = grid.Columns.FirstOrDefault(c => c.SortMemberPath == proxy.UniqueName);
                    if (column != null)
                    {
                        column.DisplayIndex = Math.Min(proxy.DisplayOrder, grid.Columns.Count - 1);
                        column.Header = proxy.Header;
                        column.Width = proxy.Width;
                    }
                }
                break;
            case "SortDescriptors":
                grid.Items.SortDescriptions.Clear();
                foreach (DataGridColumn column in grid.Columns)
                {
                    column.SortDirection = null;
                }
                foreach (SortDescriptorProxy proxy in (List<SortDescriptorProxy>)value)
                {
                    DataGridColumn column = grid.Columns.FirstOrDefault(c => c.SortMemberPath == proxy.ColumnUniqueName);
                    if (column != null)
                    {
                        column.SortDirection = proxy.SortDirection;
                        grid.Items.SortDescriptions.Add(new SortDescription(proxy.ColumnUniqueName, proxy.SortDirection));
                    }
                }
                break;
            case "GroupDescriptors":
                grid.Items.GroupDescriptions.Clear();
                foreach (GroupDescriptorProxy proxy in (List<GroupDescriptorProxy>)value)
                {
                    PropertyGroupDescription group = new PropertyGroupDescription(proxy.ColumnUniqueName);
                    if (proxy.SortDirection != null)
                    {
                        group.SortDescriptions.Add(new SortDescription("Name", proxy.SortDirection.Value));
                    }
                    grid.Items.GroupDescriptions.Add(group);
                }
                break;
        }
    }
}
