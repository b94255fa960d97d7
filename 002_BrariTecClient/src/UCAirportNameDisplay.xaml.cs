/*
 * Only loads the control's XAML layout; the constructor holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCAirportNameDisplay : UserControl
    {
        public UCAirportNameDisplay()
        {
            InitializeComponent();
        }
    }
}
