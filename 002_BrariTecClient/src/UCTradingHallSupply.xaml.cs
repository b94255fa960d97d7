/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class UCTradingHallSupply : UserControl
	{
		public UCTradingHallSupply()
		{
			InitializeComponent();
		}
	}
}
