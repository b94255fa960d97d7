/*
 * Checkride debrief page bound to the given view model; it derives from plain Page, so it lacks
 * PGBase refresh and layout handling.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGCheckrideDebrief.xaml
    /// </summary>
    public partial class PGCheckrideDebrief : Page
    {
        public PGCheckrideDebrief(VMCheckrideDebrief vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
