using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDocuments.xaml
    /// </summary>
    public partial class UCDocuments : UserControl
    {
        /// <summary>
        /// All behaviour lives in the XAML and its bound view model.
        /// </summary>
        public UCDocuments()
        {
            InitializeComponent();
        }
    }
}
