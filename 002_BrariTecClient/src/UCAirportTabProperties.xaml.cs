/*
 * Initializes the control from its XAML markup, with no further behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAirportTabProperties : UserControl
    {
        public UCAirportTabProperties()
        {
            InitializeComponent();
        }
    }
}
