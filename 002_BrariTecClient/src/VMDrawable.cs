/*
 * Base class for each item drawn on the factory canvas. A subclass supplies the element and its
 * z-index. PopulateCanvas removes the element it added before, builds a fresh one, stamps the
 * z-index, adds it, and then calls the OnCanvasPopulated hook. Shared constants order the layers
 * from the factory floor (0) up to the zone selector (6), and shared brushes colour the zones,
 * grid lines and connectors.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    public abstract class VMDrawable : BaseViewModel
    {
        #region Constants

        /// <summary>
        /// A higher value draws on top; machines and containers share layer 1.
        /// </summary>
        public const int ZINDEX_FACTORY = 0;
        public const int ZINDEX_MACHINE = 1;
        public const int ZINDEX_CONTAINER = 1;
        public const int ZINDEX_CONNECTOR = 2;
        public const int ZINDEX_CONNECTOR_POINT = 3;
        public const int ZINDEX_CONNECTOR_POINTS_SELECTION_FILTER = 4;
        public const int ZINDEX_CONNECTOR_POINT_COMPATIBLE = 5;
        public const int ZINDEX_ZONE_SELECTOR = 6;

        public const int CELL_SIZE = 110;
        public const int CELL_SIZE_MINIMIZED = 30;

        #endregion Constants

        #region Resources

        public static Brush ProdBackgroundBrush = IndustryBusiness.CreateBrush("#FF1F2833");
        public static Brush InputZoneBackgroundBrush = IndustryBusiness.CreateBrush("#1e7f3b");
        public static Brush OutputZoneBackgroundBrush = IndustryBusiness.CreateBrush("#005f99");
        public static Brush LinesBrush = IndustryBusiness.CreateBrush("#161C24");
        public static Brush ConnectorLineBrush = IndustryBusiness.CreateBrush("#46B1C9");

        #endregion Resources

        #region Properties

        public VMFactoryManage ParentVM { get; set; }

        /// <summary>
        /// This is the canvas the element is added to and later removed from.
        /// </summary>
        protected Canvas _canvas;

        public UIElement UIElement { get; set; }

        #endregion Properties

        public VMDrawable(Canvas canvas, VMFactoryManage parentVM = null)
        {
            ParentVM = parentVM;
            _canvas = canvas;
        }

        protected abstract UIElement CreateUIElement();

        protected abstract int GetZIndex();

        protected virtual void OnCanvasPopulated()
        { }

        /// <summary>
        /// Calling this again replaces the element rather than duplicating it, and it reads the
        /// subclass's current property values.
        /// </summary>
        public void PopulateCanvas()
        {
            if (UIElement != null)
            {
                _canvas.Children.Remove(UIElement);
                UIElement = null;
            }

            UIElement = CreateUIElement();

            // When a subclass returns null, nothing is drawn and OnCanvasPopulated is not called.
            if (UIElement == null)
                return;

            // Set Z-Index
            Panel.SetZIndex(UIElement, GetZIndex());

            // Draw factory
            _canvas.Children.Add(UIElement);

            // Subclasses can override this hook to act once their element is on the canvas.
            OnCanvasPopulated();
        }
    }
}
