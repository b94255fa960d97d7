/*
 * View model whose only command opens the Christmas event view, passing false.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    public class VMWorldEventXmasProgress : BaseViewModel
    {
        public BaseCommand DetailsCommand { get; set; }

        public VMWorldEventXmasProgress()
        {
            this.DetailsCommand = new BaseCommand(() => Navigation.NavigateToXmas(false));
        }
    }
}
