/*
 * Member icon control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCVAMemberIcon : UserControl
    {
        public UCVAMemberIcon()
        {
            InitializeComponent();
        }
    }
}
