/*
 * Creates this user control's visual tree from XAML; the code-behind does nothing beyond that.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public partial class UCAirportTabServices : UserControl
    {
        public UCAirportTabServices()
        {
            InitializeComponent();
        }
    }
}
