// Stand-in for Telerik UI for WPF: BrushCollection, FilterOperator and grid persistence.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media;

namespace Telerik.Windows.Controls.DataBars
{
    public class BrushCollection : ObservableCollection<Brush>
    {
    }
}

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        IsEqualTo,
    }
}

namespace Telerik.Windows.Persistence
{
    /// <summary>Saves nothing: Save gives an empty stream and Load leaves the object as it is.</summary>
    public class PersistenceManager
    {
        public Stream Save(object obj)
        {
            return new MemoryStream();
        }

        public void Load(object obj, Stream stream)
        {
        }
    }
}

namespace Telerik.Windows.Persistence.Services
{
    public interface ICustomPropertyProvider
    {
    }

    public static class ServiceProvider
    {
        public static void RegisterPersistenceProvider<T>(Type type, T provider)
        {
        }
    }
}
