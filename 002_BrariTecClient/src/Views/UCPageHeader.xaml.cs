using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client.Views
{
    /// <summary>
    /// Interaction logic for UCPageHeader.xaml
    /// </summary>
    public partial class UCPageHeader : UserControl
    {
        /// <summary>
        /// A header control that only loads its markup.
        /// </summary>
        public UCPageHeader()
        {
            InitializeComponent();
        }
    }
}
