/*
 * Binds the page to the given view model; as a plain Page it gets no PGBase refresh or grid-layout
 * handling.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGAirportChangeRequest : Page
    {
        public PGAirportChangeRequest(VMAirportChangeRequest vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
