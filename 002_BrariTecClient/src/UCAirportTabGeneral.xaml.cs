/*
 * The constructor loads the XAML markup for this control and performs no other work.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public partial class UCAirportTabGeneral : UserControl
    {
        public UCAirportTabGeneral()
        {
            InitializeComponent();
        }
    }
}
