/*
 * Code-behind for a XAML user control; the constructor only loads its markup, and the imported
 * namespaces go unused here.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightFollowingDebug.xaml
    /// </summary>
    public partial class UCFlightFollowingDebug : UserControl
    {
        public UCFlightFollowingDebug()
        {
            InitializeComponent();
        }
    }
}
