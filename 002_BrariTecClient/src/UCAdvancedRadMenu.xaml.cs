/*
 * User control that loads its XAML layout, then binds it to VMAdvancedRadMenu.Instance as its data
 * context.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
   public partial class UCAdvancedRadMenu : UserControl
   {
      public UCAdvancedRadMenu()
      {
         InitializeComponent();
         DataContext = VMAdvancedRadMenu.Instance;
      }
   }
}
