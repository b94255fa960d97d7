/*
 * Hosts the factory-move dialog, bound to a view model that the caller supplies.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class WMoveFactory : Window
	{
		public WMoveFactory(VMMoveFactory vm)
		{
			InitializeComponent();
			DataContext = vm;
		}
	}
}
