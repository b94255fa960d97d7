/*
 * Saves and restores the layout of Telerik RadGridView controls on a page, one file per grid in
 * the Telerik save directory, named from the page type and the grid name. Init registers
 * GridViewCustomPropertyProvider as the persistence provider for RadGridView, so it has to run
 * before Save or Load for that provider to be used. Save and Load visit every RadGridView under
 * the page, handle only grids that pass ShouldSaveGrid, and log exceptions instead of throwing
 * them. The proxy classes hold column, sort, group and filter settings as plain values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Persistence;
using Telerik.Windows.Persistence.Services;

namespace BrariTec.Client;

/// <summary>
/// Plain snapshot of a column: its unique name, display position, header text and width.
/// </summary>
public class ColumnProxy
{
    public string UniqueName { get; set; }
    public int DisplayOrder { get; set; }
    public string Header { get; set; }
    public GridViewLength Width { get; set; }
}

public class SortDescriptorProxy
{
    public string ColumnUniqueName { get; set; }
    public ListSortDirection SortDirection { get; set; }
}

public class GroupDescriptorProxy
{
    public string ColumnUniqueName { get; set; }
    public ListSortDirection? SortDirection { get; set; }
}

public class FilterDescriptorProxy
{
    public FilterOperator Operator { get; set; }
    public object Value { get; set; }
    public bool IsCaseSensitive { get; set; }
}

public static class RadGridViewBusiness
{
    public static void Init()
    {
        ServiceProvider.RegisterPersistenceProvider<ICustomPropertyProvider>(typeof(RadGridView), new GridViewCustomPropertyProvider());
    }

    public static void Save(PGBase page)
    {
        try
        {
            var grids = page.ChildrenOfType<RadGridView>();

            foreach (var grid in grids)
            {
                if (ShouldSaveGrid(grid))
                {
                    PersistenceManager manager = new PersistenceManager();
                    // The manager returns the serialized layout as a stream, which is copied to
                    // bytes and written over any earlier file.
                    var file = manager.Save(grid);
                    byte[] data = ReadFully(file);
                    File.WriteAllBytes(GetFilePath(page, grid), data);
                }
            }
        }
        catch (Exception ex)
        {
            // The try covers the whole loop, so one failing grid also skips every grid after it.
            App.LogException(ex, "RadGridViewBusiness Save", null);
        }
    }
    public static void Load(PGBase page)
    {
        try
        {
            var grids = page.ChildrenOfType<RadGridView>();
            foreach (var grid in grids)
            {
                if (ShouldSaveGrid(grid))
                {
                    var path = GetFilePath(page, grid);

                    // With no saved file, the grid keeps its current layout.
                    if (File.Exists(path))
                    {
                        MemoryStream buffer = new MemoryStream(File.ReadAllBytes(path));
                        PersistenceManager manager = new PersistenceManager();
                        manager.Load(grid, buffer);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            App.LogException(ex, "RadGridViewBusiness Load", null);
        }
    }

    private static string GetFilePath(PGBase page, RadGridView grid)
    {
        // Grids with the same name on pages of the same type share one file; e.g. page type
        // PGFleet and grid Main give PGFleet_Main.dat.
        var name = page.GetType().Name + "_" + grid.Name + ".dat";
        return FilesBusiness.GetTelerikSaveDir() + "/" + name;
    }

    private static byte[] ReadFully(Stream input)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            input.CopyTo(ms);
            return ms.ToArray();
        }
    }

    private static bool ShouldSaveGrid(RadGridView grid)
    {
        // Grids without a group panel or without a name are neither saved nor loaded; the name is
        // needed for the file name, though an empty name still passes.
        return grid.ShowGroupPanel && grid.Name != null;
    }
}
