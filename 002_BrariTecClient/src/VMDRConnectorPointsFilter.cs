/*
 * Builds an 80%-opaque black rectangle the size of the whole factory grid, starting collapsed so
 * nothing is dimmed when it is first drawn. Its z-index puts it above ordinary connector points
 * and links, and below the level reserved for compatible points.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BrariTec.Client
{
    public class VMDRConnectorPointsFilter : VMDrawable
    {
        #region Construtors

        public VMDRConnectorPointsFilter(Canvas canvas, VMFactoryManage parentVM) : base(canvas, parentVM)
        {
           
        }

        #endregion Construtors

        protected override UIElement CreateUIElement()
        {
            Rectangle fakeZoneSelector = new  Rectangle
            {
                Fill =  Brushes.Black,
                Opacity = 0.8,
                Width = ParentVM.Factory.Width * ParentVM.CELL_SIZE,
                Height =  ParentVM.Factory.Height * ParentVM.CELL_SIZE,
                Visibility = Visibility.Collapsed
            };
            return fakeZoneSelector;
        }

        protected override int GetZIndex()
        {
            return ZINDEX_CONNECTOR_POINTS_SELECTION_FILTER;
        }
    }
}
