/*
 * Company ratios page that binds its markup to the given view model, with PGBase behaviour.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGCompanyRatios : PGBase
    {
        public PGCompanyRatios(VMCompanyRatios vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
