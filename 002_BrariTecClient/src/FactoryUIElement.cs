/*
 * Draws a factory floor as a grid of 32-pixel cells. The drawing is kept in one retained
 * DrawingGroup. OnRender hands that group to WPF once, and each mouse move reopens the group and
 * rebuilds it, so the picture updates without a new layout or render pass. Each rebuild paints, in
 * order, the background column bands, the grid lines, one square per container of the current
 * Factory, and a red dot at the last mouse position. Nothing is drawn until SetFactory has
 * supplied a factory.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BrariTec.Client
{
    public class FactoryUIElement : UIElement
    {
        public const int CELL_SIZE = 32;

        public static System.Windows.Media.Brush ProdBackgroundBrush = Brushes.Turquoise;
        public static System.Windows.Media.Brush InOutBackgroundBrush = Brushes.SkyBlue;
        public static System.Windows.Media.Brush ContainerBackgroundBrush = Brushes.Orange;

        public static Pen GridPen = new Pen(System.Windows.Media.Brushes.BlanchedAlmond, 2);

        /// <summary>
        /// Retained drawing that is handed to WPF in OnRender and refilled by Render; reopening it
        /// replaces its previous content.
        /// </summary>
        private DrawingGroup _drawingGroup = new DrawingGroup();
        private Factory _factory;
        private int _cols;
        private int _rows;
        private int _inCols;
        private int _outCols;


        private Point _mousePosition;

        public FactoryUIElement() : base()
        {
            this.MouseMove += FactoryUIElement_MouseMove;
        }

        private void FactoryUIElement_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _mousePosition = e.GetPosition(this);
            Render();
        }

        /// <summary>
        /// Only stores the factory and fixes the grid at 15 by 10 cells, with one input and one
        /// output column. It does not redraw; the picture appears at the next render or mouse move.
        /// </summary>
        public void SetFactory(Factory factory)
        {
            _factory = factory;
            _cols = 15;
            _rows = 10;
            _inCols = 1;
            _outCols = 1;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            Render();

            dc.DrawDrawing(_drawingGroup);
        }

        /// <summary>
        /// Rebuilds the whole group on each call. Later draws cover earlier ones, so containers and
        /// the cursor dot sit on top of the grid lines.
        /// </summary>
        private void Render()
        {
            if (_factory == null)
            {
                return;
            }

            DrawingContext dc = _drawingGroup.Open();

            DrawBackground(dc);
            DrawCells(dc);
            DrawContainers(dc);

            // Marker of radius 5 at the position stored by the MouseMove handler; it stays at
            // (0,0) until the mouse first moves over the element.
            dc.DrawEllipse(Brushes.Red, null, _mousePosition, 5, 5);

            dc.Close();
        }

        /// <summary>
        /// Splits the width into three bands. With 15 columns and one input and one output column,
        /// column 0 is in/out, columns 1 to 13 (13 wide) are production, and column 14 is in/out.
        /// </summary>
        private void DrawBackground(DrawingContext dc)
        {
            DrawBackgroundPart(dc, InOutBackgroundBrush, 0, _inCols);
            DrawBackgroundPart(dc, ProdBackgroundBrush, _inCols, _cols - _inCols - _outCols);
            DrawBackgroundPart(dc, InOutBackgroundBrush, _cols - _outCols, _outCols);
        }

        private void DrawBackgroundPart(DrawingContext dc, System.Windows.Media.Brush brush, int colStart, int cols)
        {
            int x = colStart * CELL_SIZE;
            int width = cols * CELL_SIZE;
            int height = _rows * CELL_SIZE;

            Rect rect = new Rect(x, 0, width, height);

            dc.DrawRectangle(brush, null, rect);
        }

        private void DrawCells(DrawingContext dc)
        {
            // Uses <= so that the closing border line is drawn too: 16 vertical and 11 horizontal
            // lines for a 15 by 10 grid, spanning 480 by 320 pixels.
            for (int x = 0; x <= _cols; x++)
            {
                Point a = new Point(x * CELL_SIZE, 0);
                Point b = new Point(x * CELL_SIZE, _rows * CELL_SIZE);

                dc.DrawLine(GridPen, a, b);
            }
            for (int y = 0; y <= _rows; y++)
            {
                Point a = new Point(0, y * CELL_SIZE);
                Point b = new Point(_cols * CELL_SIZE, y * CELL_SIZE);

                dc.DrawLine(GridPen, a, b);
            }
        }

        private void DrawContainers(DrawingContext dc)
        {
            foreach (Container container in _factory.Containers)
            {
                DrawContainer(dc, container);
            }
        }

        private void DrawContainer(DrawingContext dc, Container container)
        {
            int sizeInStorageSpaces = 1;
            // Each container fills exactly one cell at its grid position. For example, PosX 3 and
            // PosY 2 give a 32 by 32 square at (96, 64).
            Rect rect = new Rect(container.PosX * CELL_SIZE, container.PosY * CELL_SIZE, sizeInStorageSpaces * CELL_SIZE, sizeInStorageSpaces * CELL_SIZE);

            dc.DrawRectangle(ContainerBackgroundBrush, null, rect);
        }
    }
}
