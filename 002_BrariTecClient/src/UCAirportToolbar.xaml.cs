/*
 * The constructor calls InitializeComponent to build the control from markup and runs no other
 * code.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    public partial class UCAirportToolbar : UserControl
    {
        public UCAirportToolbar()
        {
            InitializeComponent();
        }
    }
}
