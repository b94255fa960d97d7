/*
 * Christmas event progress control; each instance creates its own view model, whose command opens
 * the Christmas view.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaktionslogik für UCWorldEventXmasProgress.xaml
    /// </summary>
    public partial class UCWorldEventXmasProgress : UserControl
    {
        public UCWorldEventXmasProgress()
        {
            InitializeComponent();
            this.DataContext = new VMWorldEventXmasProgress();
        }
    }
}
