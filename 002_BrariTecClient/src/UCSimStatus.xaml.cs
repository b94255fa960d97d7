/*
 * A status control that uses the single shared VMSimStatus instance as its data context, so every
 * copy shows the same simulator state.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCSimStatus.xaml
    /// </summary>
    public partial class UCSimStatus : UserControl
    {
        public UCSimStatus()
        {
            InitializeComponent();
            this.DataContext = VMSimStatus.Instance;
        }
    }
}
