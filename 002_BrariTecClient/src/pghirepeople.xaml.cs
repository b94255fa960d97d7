/*
 * Hire people page that binds its markup to the given view model and inherits PGBase refresh and
 * grid-layout handling.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGHirePeople.xaml
    /// </summary>
    public partial class PGHirePeople : PGBase
    {
        public PGHirePeople(VMHirePeople vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
