/*
 * Draws the factory floor as a canvas the size of the grid. The canvas is split from left to right
 * into input, production and output bands, with grid lines over them and INPUT and OUTPUT labels
 * above the grid. Grid and band sizes are copied from the Factory at construction, so a later
 * change to the Factory needs a new instance. The cell size is read from the parent view model
 * each time the element is built.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Brush = System.Windows.Media.Brush;
using Rectangle = System.Windows.Shapes.Rectangle;
using TextBlock = System.Windows.Controls.TextBlock;

namespace BrariTec.Client
{
    public class VMDRFactory : VMDrawable
    {
        private Factory _factory;

        #region UI Computing

        /// <summary>
        /// These hold cell counts, not pixels; pixels come from multiplying by the parent view
        /// model's cell size.
        /// </summary>
        private int _cols;
        private int _rows;
        private int _inCols;
        private int _outCols;

        #endregion UI Computing

        public VMDRFactory(Canvas canvas, VMFactoryManage parent, Factory factory) : base(canvas, parent)
        {
            // Init business
            _factory = factory;

            // UI binding
            _cols = factory.Width;
            _rows = factory.Height;
            _inCols = factory.InputSectionWidth;
            _outCols = factory.OutputSectionWidth;
        }

        protected override UIElement CreateUIElement()
        {
            Canvas factoryCanvas = new Canvas
            {
                Width = _cols * ParentVM.CELL_SIZE,
                Height = _rows * ParentVM.CELL_SIZE
            };

            // Input zone
            Rectangle inputzone = new Rectangle
            {
                Width = _inCols * ParentVM.CELL_SIZE,
                Height = _rows * ParentVM.CELL_SIZE,
                Fill = InputZoneBackgroundBrush
            };
            Canvas.SetLeft(inputzone, 0);
            factoryCanvas.Children.Add(inputzone);

            // Production zone
            Rectangle prodzone = new Rectangle
            {
                Width = (_cols - _inCols - _outCols) * ParentVM.CELL_SIZE,
                Height = _rows * ParentVM.CELL_SIZE,
                Fill = ProdBackgroundBrush
            };
            Canvas.SetLeft(prodzone, _inCols * ParentVM.CELL_SIZE);
            factoryCanvas.Children.Add(prodzone);

            // OUtput zone
            Rectangle outputzone = new Rectangle
            {
                Width = _outCols * ParentVM.CELL_SIZE,
                Height = _rows * ParentVM.CELL_SIZE,
                Fill = OutputZoneBackgroundBrush
            };
            // The output band begins at column cols minus outCols; in the example above, that is
            // column 8.
            Canvas.SetLeft(outputzone, (_cols - _outCols) * ParentVM.CELL_SIZE);
            factoryCanvas.Children.Add(outputzone);


            // Lines
            int thickness = ParentVM.Minimized ? 2 : 4;

            // Vertical
            for (int xCell = 0; xCell <= _cols; xCell++)
            {
                Line line = new Line
                {
                    X1 = xCell * ParentVM.CELL_SIZE,
                    Y1 = 0,
                    X2 = xCell * ParentVM.CELL_SIZE,
                    Y2 = _rows * ParentVM.CELL_SIZE,
                    Stroke = LinesBrush,
                    StrokeThickness = thickness
                };
                factoryCanvas.Children.Add(line);
            }

            // Horizontal
            for (int yCell = 0; yCell <= _rows; yCell++)
            {
                Line line = new Line
                {
                    X1 = 0,
                    Y1 = yCell * ParentVM.CELL_SIZE,
                    X2 = _cols * ParentVM.CELL_SIZE,
                    Y2 = yCell * ParentVM.CELL_SIZE,
                    Stroke = LinesBrush,
                    StrokeThickness = thickness
                };
                factoryCanvas.Children.Add(line);
            }

            TextBlock txtInput = new TextBlock()
            {
                Text = "INPUT",
                Foreground = InputZoneBackgroundBrush,
                FontSize = 16,
                FontWeight = FontWeights.Bold
            };
            // A negative top places the label just above the grid.
            Canvas.SetTop(txtInput, -20);
            Canvas.SetLeft(txtInput, 15);

            factoryCanvas.Children.Add(txtInput);

            TextBlock txtOutput = new TextBlock()
            {
                Text = "OUTPUT",
                Foreground = OutputZoneBackgroundBrush,
                FontSize = 16,
                FontWeight = FontWeights.Bold
            };
            Canvas.SetTop(txtOutput, -20);
            // SetRight works here because the canvas has an explicit width, so the OUTPUT label
            // lines up with the right edge.
            Canvas.SetRight(txtOutput, 15);
            factoryCanvas.Children.Add(txtOutput);

            return factoryCanvas;
        }

        protected override int GetZIndex()
        {
            return ZINDEX_FACTORY;
        }
    }
}
