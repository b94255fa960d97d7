/*
 * Draws the link from an output connector point to an input connector point, using the two points'
 * positions and sizes at the moment the element is built. The link starts at the output point's
 * right edge and ends at the input point's left edge, or at the point's horizontal centre when the
 * point is not extended. A local setting chooses between one full line and two 20-unit stubs, one
 * at each end. Moving a point does not move the link until PopulateCanvas is run again.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace BrariTec.Client
{
    public class VMDRConnector : VMDrawable
    {
        public Connector Connector { get; set; }
        public VMDRConnectorPointOut ConnectorPointOut { get; set; }
        public VMDRConnectorPointIn ConnectorPointIn { get; set; }

        public VMDRConnector(Canvas canvas, VMFactoryManage parent, Connector connector, VMDRConnectorPointOut start, VMDRConnectorPointIn end) : base(canvas, parent)
        {
            Connector = connector;

            ConnectorPointOut = start;
            ConnectorPointIn = end;
        }

        protected override UIElement CreateUIElement()
        {
            // The start is the right edge of the output point at its vertical middle. For example,
            // X=100, Y=40 and size 20 gives (120, 50).
            double x1 = ConnectorPointOut.X + ConnectorPointOut.Width;
            double y1 = ConnectorPointOut.Y + (ConnectorPointOut.Height / 2);

            // A small, non-extended point pulls the start back to its centre. In the example
            // above, 120 becomes 110.
            if(!ConnectorPointOut.IsExtended)
               x1 -= ConnectorPointOut.Width / 2;
            
            // The end is the left edge of the input point; a non-extended point moves it to its
            // centre.
            double x2 = ConnectorPointIn.X;
            double y2 = ConnectorPointIn.Y + (ConnectorPointIn.Height / 2);

            if (!ConnectorPointIn.IsExtended)
                x2 += ConnectorPointIn.Width / 2;

            // When minimizes it displays 2 small connectors on each point
            if(LocalConf.Current.IndustriesMinimizeConnectors)
            {
                // Computed direction
                Canvas canvas = new Canvas();

                int size = 20;

                double dx = x2 - x1;
                double dy = y2 - y1;
                // Ratio scales the full direction vector down to the stub length. For example,
                // dx=300 and dy=400 give length 500 and ratio 0.04, so the out stub ends 12 right
                // and 16 down from the start.
                double length = Math.Sqrt(dx * dx + dy * dy);
                double ratio = size / length;
                
                // Resize out vector
                double X2Out = x1 + dx * ratio;
                double Y2Out = y1 + dy * ratio;

                // Line 1
                Line lineOut = new Line
                {
                    X1 = x1,
                    Y1 = y1,
                    X2 = X2Out,
                    Y2 = Y2Out,
                    Stroke = ConnectorLineBrush,
                    StrokeThickness = 3
                };

                // Resize in vector
                double X2In = x2 - dx * ratio;
                // The in stub uses the same direction, stepped back from the end point, so both
                // stubs point toward each other.
                double Y2In = y2 - dy * ratio;

                Line lineIn = new Line
                {
                    X1 = X2In,
                    Y1 = Y2In,
                    X2 = x2,
                    Y2 = y2,
                    Stroke = ConnectorLineBrush,
                    StrokeThickness = 3
                };

                // Both stubs go into a fresh inner canvas, because CreateUIElement must return a
                // single element.
                canvas.Children.Add(lineOut);
                canvas.Children.Add(lineIn);
                
                return canvas;
            }
            else // Classic 1 line
            {
                Line lineOut = new Line
                {
                    X1 = x1,
                    Y1 = y1,
                    X2 = x2,
                    Y2 = y2,
                    Stroke = ConnectorLineBrush,
                    StrokeThickness = 3
                };

                return lineOut;
            }
        }

        protected override int GetZIndex()
        {
            // Links sit above machines and containers but below connector points, so the points
            // cover the line ends.
            return ZINDEX_CONNECTOR;
        }
    }
}
