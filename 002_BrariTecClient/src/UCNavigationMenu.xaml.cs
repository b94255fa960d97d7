/*
 * User control whose constructor only loads its XAML layout and sets no DataContext itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
   public partial class UCNavigationMenuAdvanced : UserControl
   {
      public UCNavigationMenuAdvanced()
      {
         InitializeComponent();
      }
   }
}
