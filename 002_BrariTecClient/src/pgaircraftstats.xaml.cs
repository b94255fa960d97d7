/*
 * Aircraft statistics page that binds its markup to the given view model and inherits PGBase
 * behaviour.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGAircraftStats : PGBase
    {
        public PGAircraftStats(VMAircraftStats vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
