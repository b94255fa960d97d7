/*
 * Code-behind that binds the second aircraft market page to the VMAircraftMarket2 it is given.
 */
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
	public partial class PGAircraftMarket2 : Page
	{
		public PGAircraftMarket2(VMAircraftMarket2 vm)
		{
			InitializeComponent();
			DataContext = vm;
		}
	}
}
