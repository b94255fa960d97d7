using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Lógica interna para UCContainer.xaml
    /// </summary>
    public partial class UCContainer : UserControl
    {
        /// <summary>
        /// Holds only the generated XAML setup and has no logic of its own.
        /// </summary>
        public UCContainer()
        {
            InitializeComponent();
        }
    }
}
