/*
 * Code-behind for a user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{

	public partial class UCFlightHistoryTabStats : UserControl
    {
		public UCFlightHistoryTabStats()
		{
			this.InitializeComponent();

        }

	}
}
