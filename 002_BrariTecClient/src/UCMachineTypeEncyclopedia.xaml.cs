/*
 * Code-behind that only loads the control's XAML and sets no data context.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCMachineTypeEncyclopedia : UserControl
    {
        public UCMachineTypeEncyclopedia()
        {
            InitializeComponent(); 
        }
    }
}
