/*
 * Outsource page that binds its markup to the given view model under PGBase.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGOutsource : PGBase
    {
        public PGOutsource(VMOutsource vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
