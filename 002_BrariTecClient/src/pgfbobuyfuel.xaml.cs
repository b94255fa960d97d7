/*
 * Unlike sibling pages, this page creates its own VMFBOBuyFuel instead of receiving one, then
 * binds it under PGBase.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGFBOBuyFuel.xaml
    /// </summary>
    public partial class PGFBOBuyFuel : PGBase
    {
        public PGFBOBuyFuel()
        {
            InitializeComponent();
            this.DataContext = new VMFBOBuyFuel();
        }
    }
}
