/*
 * Binds the completed missions page to its view model; a plain Page, without PGBase handling.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGCompletedMissions : Page
    {
        public PGCompletedMissions(VMCompletedMissions vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
