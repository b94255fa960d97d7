/*
 * Code-behind for the company detail page: it keeps the supplied VMCompanyDetail in a field and
 * binds it as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
	/// <summary>
	/// Logique d'interaction pour PGCompanyDetail.xaml
	/// </summary>
	public partial class PGCompanyDetail : Page
	{
		private VMCompanyDetail _vm;

		public PGCompanyDetail(VMCompanyDetail vm)
		{
			InitializeComponent();
			_vm = vm;
			this.DataContext = _vm;
		}
	}
}
