/*
 * Binds the leaderboard page to its view model; a plain Page, without PGBase handling.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGLeaderBoard : Page
    {
        public PGLeaderBoard(VMLeaderBoard vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
