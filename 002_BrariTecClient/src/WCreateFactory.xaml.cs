/*
 * Opens the factory creation dialog, giving its view model this window to close, and then starts
 * the data load.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class WCreateFactory : Window
	{
		public WCreateFactory(Guid? airportId)
		{
			InitializeComponent();
			VMCreateFactory vm = new VMCreateFactory(airportId);
			vm.Window = this;
			DataContext = vm;
			vm.Init();
		}
	}
}
