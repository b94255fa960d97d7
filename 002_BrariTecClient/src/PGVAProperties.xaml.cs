/*
 * PGBase page code-behind that loads its XAML and makes the supplied VMVAProperties the
 * DataContext its bindings resolve against.
 */
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGVAProperties.xaml
    /// </summary>
    public partial class PGVAProperties : PGBase
    {
        public PGVAProperties(VMVAProperties vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
