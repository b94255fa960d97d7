/*
 * The constructor only calls InitializeComponent to build the control's XAML layout.
 */
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCMetar.xaml
    /// </summary>
    public partial class UCMetar : UserControl
    {
        public UCMetar()
        {
            InitializeComponent();
        }
    }
}
