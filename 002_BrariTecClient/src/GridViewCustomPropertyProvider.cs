using Telerik.Windows.Persistence.Services;

namespace BrariTec.Client;

/// <summary>
/// Registered by RadGridViewBusiness.Init as the persistence provider of every RadGridView. The
/// layout a grid keeps between sessions is carried by ColumnProxy, SortDescriptorProxy,
/// GroupDescriptorProxy and FilterDescriptorProxy; ICustomPropertyProvider as built here declares
/// no member, so the provider has nothing more to supply.
/// </summary>
public class GridViewCustomPropertyProvider : ICustomPropertyProvider
{
}
