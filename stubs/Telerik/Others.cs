// Stand-in for Telerik UI for WPF: BrushCollection, FilterOperator and grid persistence.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media;
using Telerik.Windows.Persistence.Services;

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
    /// <summary>
    /// Save writes the custom properties that the provider registered for the object's type gives,
    /// by name, as DataContractSerializer XML; Load reads them back and hands each to that
    /// provider. An object with no registered provider saves an empty stream and loads nothing.
    /// </summary>
    public class PersistenceManager
    {
        public Stream Save(object obj)
        {
            MemoryStream stream = new MemoryStream();
            ICustomPropertyProvider provider = ServiceProvider.GetCustomPropertyProvider(obj.GetType());
            if (provider != null)
            {
                CustomPropertyInfo[] properties = provider.GetCustomProperties();
                Serializer(properties).WriteObject(stream, properties.ToDictionary(p => p.Name, p => provider.ProvideValue(p, obj)));
                stream.Position = 0;
            }
            return stream;
        }

        public void Load(object obj, Stream stream)
        {
            ICustomPropertyProvider provider = ServiceProvider.GetCustomPropertyProvider(obj.GetType());
            if (provider != null)
            {
                CustomPropertyInfo[] properties = provider.GetCustomProperties();
                Dictionary<string, object> values = (Dictionary<string, object>)Serializer(properties).ReadObject(stream);
                foreach (CustomPropertyInfo property in properties)
                {
                    if (values.TryGetValue(property.Name, out object value))
                    {
                        provider.RestoreValue(property, obj, value);
                    }
                }
            }
        }

        private static DataContractSerializer Serializer(CustomPropertyInfo[] properties)
        {
            return new DataContractSerializer(typeof(Dictionary<string, object>), properties.Select(p => p.PropertyType));
        }
    }
}

namespace Telerik.Windows.Persistence.Services
{
    /// <summary>Gives the named properties a type keeps, and restores them on the object.</summary>
    public interface ICustomPropertyProvider
    {
        CustomPropertyInfo[] GetCustomProperties();

        object ProvideValue(CustomPropertyInfo customPropertyInfo, object context);

        void RestoreValue(CustomPropertyInfo customPropertyInfo, object context, object value);
    }

    public class CustomPropertyInfo
    {
        public CustomPropertyInfo(string name, Type propertyType)
        {
            Name = name;
            PropertyType = propertyType;
        }

        public string Name { get; }

        public Type PropertyType { get; }
    }

    public static class ServiceProvider
    {
        private static readonly Dictionary<Type, object> Providers = new Dictionary<Type, object>();

        public static void RegisterPersistenceProvider<T>(Type type, T provider)
        {
            Providers[type] = provider;
        }

        /// <summary>The provider registered for the type or its nearest base type, or null.</summary>
        internal static ICustomPropertyProvider GetCustomPropertyProvider(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                if (Providers.TryGetValue(type, out object provider) && provider is ICustomPropertyProvider custom)
                {
                    return custom;
                }
            }
            return null;
        }
    }
}
