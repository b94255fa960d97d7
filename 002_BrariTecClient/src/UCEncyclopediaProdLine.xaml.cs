/*
 * Passes this control's Canvas to the view model whenever the DataContext changes to a
 * VMEncyclopediaProdLine, so drawing always targets this control. Any other data context is
 * ignored, and the canvas is not handed over.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCEncyclopediaProdLine.xaml
    /// </summary>
    public partial class UCEncyclopediaProdLine : UserControl
    {
        public UCEncyclopediaProdLine()
        {
            InitializeComponent();

            DataContextChanged += UCEncyclopediaMerchandises_DataContextChanged;
        }

        private void UCEncyclopediaMerchandises_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VMEncyclopediaProdLine vMEncyclopediaProdLine = DataContext as VMEncyclopediaProdLine;
            vMEncyclopediaProdLine?.SetCanvas(this.Canvas);
        }
    }
}
