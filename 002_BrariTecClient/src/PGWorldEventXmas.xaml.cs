/*
 * Builds the page's XAML content, then sets the given VMWorldEventXmas as data context so its
 * bindings resolve.
 */
using System.Windows;
using System.Windows.Controls;


namespace BrariTec.Client
{
    /// <summary>
    /// Logika interakce pro PGWorldEventXmas.xaml
    /// </summary>
    public partial class PGWorldEventXmas : PGBase
    {
        public PGWorldEventXmas(VMWorldEventXmas vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }

    }
}
