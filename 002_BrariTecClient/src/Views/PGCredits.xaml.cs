/*
 * A string-returning page function whose code-behind only loads its XAML.
 */
using BrariTec.Api;
using System.Windows;

namespace BrariTec.Client.Views
{
    public partial class PGCredits : System.Windows.Navigation.PageFunction<string>
    {
        public PGCredits()
        {
            InitializeComponent();
        }
    }
}
