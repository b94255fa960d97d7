/*
 * Code-behind for the aircraft market page: it binds the view model and copies each keyword text
 * change into VMAircraftMarket.Keyword, which re-filters the list.
 */
using BrariTec.SharedBusiness;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class PGAircraftMarket : Page
	{
		public PGAircraftMarket(VMAircraftMarket vm)
		{
			InitializeComponent();
			DataContext = vm;
		}

		private void KeywordTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			(DataContext as VMAircraftMarket).Keyword = KeywordTextBox.Text;
		}
	}
}
