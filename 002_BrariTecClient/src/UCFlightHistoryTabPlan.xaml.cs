/*
 * Code-behind for a user control; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{

	public partial class UCFlightHistoryTabPlan : UserControl
    {
		public UCFlightHistoryTabPlan()
		{
			this.InitializeComponent();

		}

    }

}
