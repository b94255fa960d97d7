/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class UCMerchandiseIOs : UserControl
	{
		public UCMerchandiseIOs()
		{
			InitializeComponent();
		}
	}
}
