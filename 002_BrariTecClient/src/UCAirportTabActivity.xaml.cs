/*
 * A user control whose code-behind just calls InitializeComponent to build its XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    public partial class UCAirportTabActivity : UserControl
    {
        public UCAirportTabActivity()
        {
            InitializeComponent();
        }
    }
}
