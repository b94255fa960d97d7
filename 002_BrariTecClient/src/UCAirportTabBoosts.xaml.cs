/*
 * Builds the control from its XAML in the constructor and adds nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    public partial class UCAirportTabBoosts : UserControl
    {
        public UCAirportTabBoosts()
        {
            InitializeComponent();
        }
    }
}
