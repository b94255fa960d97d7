/*
 * Draws one machine of a production-line diagram, and the connector lines between machines, onto a
 * shared Canvas. VMDRProdLineMachine computes weekly costs and an industry-point total when it is
 * built. On CreateUIElement it lays out a card with input badges on the left and output badges on
 * the right, and writes each badge's canvas-wide rectangle back onto its ConnectorNode.
 * VMDRProdLineConnector reads those rectangles to place its line, so machines must be laid out
 * before their connectors for the lines to meet the badges. RedrawConnectors switches highlighting
 * on a machine's connectors and repaints them.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace BrariTec.Client
{
    public class VMDRProdLineMachine : VMDrawable
    {
        public bool CanChangeRecipe { get; set; }
        public MachineNode MachineNode { get; set; }
        public System.Windows.Media.ImageSource ImageSource { get; set; }
        public BaseCommand UpdateRecipeCommand { get; set; }
        public Recipe SelectedRecipe { get; set; }
        public bool ShowRecipeName { get; set; }

        /// <summary>
        /// Owning production-line view model; the recipe command passes recipe changes back to it.
        /// </summary>
        public VMEncyclopediaProdLine Parent { get; set; }

        /// <summary>
        /// Starts empty in the constructor; RedrawConnectors repaints whatever connectors have been
        /// added here.
        /// </summary>
        public List<VMDRProdLineConnector> Connectors { get; set; }

        public Decimal WeeklyStaffCost { get; set; }
        public Decimal WeeklyFoodCost { get; set; }
        public Decimal WeeklyTradingHallBuyCost { get; set; }
        public Decimal WeeklyTotalRunningCost { get; set; }
        public double WeeklyIPAmount { get; set; }
        public string WeeklyRunningCostsDisplay { get; set; }
        public Boolean QuantityIsLessThan1Percent { get; set; }

        public VMDRProdLineMachine(MachineNode machineNode, Canvas canvas, VMEncyclopediaProdLine parent) : base(canvas)
        {
            Parent = parent;
            // True only when this node offers more than one recipe. ShowRecipeName below counts
            // the machine type's recipes instead, so the two flags can differ.
            CanChangeRecipe = machineNode.Recipes.Count > 1;
            MachineNode = machineNode;
            ImageSource = IndustryBusiness.GetMachineTypeImageSource(MachineNode.MachineType, false);
            UpdateRecipeCommand = new BaseCommand(CMDUpdateRecipe);
            SelectedRecipe = machineNode.Recipe;
            Connectors = new List<VMDRProdLineConnector>();
            ShowRecipeName = machineNode.MachineType.Recipes.Count > 1;
            // Quantity is fractional; for example 0.005 machines sets this flag, while 0.01 does
            // not.
            QuantityIsLessThan1Percent = machineNode.Quantity < 0.01;
            // Runs last because it reads MachineNode, which must be assigned first.
            ComputeRunningCosts();
        }

        private void ComputeRunningCosts()
        {
            // First throws InvalidOperationException if no food-rations merchandise type is
            // present in AllMerchandiseTypes.
            var merchandiseTypeFoodRations = IndustryBusiness.AllMerchandiseTypes.First(t => t.ShortId == MerchandiseTypeShortId.FoodRations);
            // Each work group's quantity times its staff type's base price is summed, scaled by
            // machine quantity, divided by 15 and multiplied by 7. For example, quantity 2 with a
            // group sum of 300 gives 2 * 300 / 15 * 7 = 280.
            WeeklyStaffCost = Convert.ToDecimal(MachineNode.Quantity) * MachineNode.MachineType.WorkGroupDefinitions.Sum(g => g.Quantity * g.MerchandiseType.BasePricePerUnit) / 15 * 7;
            // Each worker costs one food-ration base price, times 7, with no divisor. For example,
            // quantity 1, groups of 5 and 3 workers, and a ration price of 2 give (10 + 6) * 7 =
            // 112.
            WeeklyFoodCost = Convert.ToDecimal(MachineNode.Quantity) * MachineNode.MachineType.WorkGroupDefinitions.Sum(g => g.Quantity * merchandiseTypeFoodRations.BasePricePerUnit) * 7;
            // Only inputs flagged as bought from the Trading Hall count, at quantity times base
            // price; no weekly multiplier is applied here.
            WeeklyTradingHallBuyCost = MachineNode.Inputs.Where(i => i.IsBoughtFromTradingHall).Sum(i => Convert.ToDecimal(i.Quantity) * i.MerchandiseType.BasePricePerUnit);
            WeeklyTotalRunningCost = WeeklyStaffCost + WeeklyFoodCost + WeeklyTradingHallBuyCost;

            var recipe = MachineNode.Recipe;
            // IP per cycle divided by cycle hours gives IP per hour, then times 168 hours in a
            // week. For example, quantity 2 and 10 IP per 4-hour cycle give 2 * 10 / 4 * 168 =
            // 840.
            WeeklyIPAmount = MachineNode.Quantity * recipe.ProductionCycleIndustryPoints / recipe.ProductionTimeInHours * 7 * 24;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("Weekly running costs:");
            sb.AppendLine($"- Staff: {QuantityDisplayConverter.Convert(WeeklyStaffCost)} Cr.");
            sb.AppendLine($"- Food rations: {QuantityDisplayConverter.Convert(WeeklyFoodCost)} Cr.");
            // The Trading Hall line is left out when nothing is bought, so the text then lists
            // only staff, food and total.
            if (WeeklyTradingHallBuyCost > 0)
            {
                sb.AppendLine($"- Goods to buy from Trading Hall: {QuantityDisplayConverter.Convert(WeeklyTradingHallBuyCost)} Cr.");
            }
            // Append rather than AppendLine keeps the text from ending in a trailing newline.
            sb.Append($"Total: {QuantityDisplayConverter.Convert(WeeklyTotalRunningCost)} Cr.");
            WeeklyRunningCostsDisplay = sb.ToString();
        }

        protected override System.Windows.UIElement CreateUIElement()
        {
            // Each grid cell is 200 wide and 185 tall. A node whose Height is n spans n rows, and
            // PosX/PosY are cell indices converted to pixels below.
            int machineContainerWidth = 200;
            int machineContainerHeight = 185 * MachineNode.Height;

            double machineLeft = MachineNode.PosX * 200d;
            double machineTop = MachineNode.PosY * 185d;

            Canvas container = new Canvas() { Width = machineContainerWidth, Height = machineContainerHeight };
            Canvas.SetLeft(container, machineLeft);
            Canvas.SetTop(container, machineTop);

            // Card height is 110 per row plus a 25 header; Height 1 gives 135 and Height 2 gives
            // 245.
            int machineCardHeight = 110 * MachineNode.Height + 25;
            var machineCard = new UCProdLineMachine();
            machineCard.DataContext = this;
            machineCard.Height = machineCardHeight;
            // Centres a card treated as 135 wide: (200 - 135) / 2 is 32 with integer division. For
            // Height 1 the top is (185 - 135) / 2 = 25.
            int machineCardLeft = (machineContainerWidth - 135) / 2;
            int machineCardTop = (machineContainerHeight - machineCardHeight) / 2;
            Canvas.SetLeft(machineCard, machineCardLeft);
            Canvas.SetTop(machineCard, machineCardTop);
            container.Children.Add(machineCard);

            // Input badges are spaced evenly down the card body below its 25-pixel header. They
            // are pulled left so they overlap the card's left edge.
            foreach (ConnectorNode input in MachineNode.Inputs)
            {
                var inputControl = new UCProdLineInput();
                inputControl.DataContext = input;
                inputControl.TextBlockQuantity.Text = string.Format("{0:N0}", input.Quantity);
                inputControl.ImageMerchandiseType.MerchandiseType = input.MerchandiseType;
                string inputToolTip = string.Format("{0:N0} x {1}", input.Quantity, input.MerchandiseType.Name);
                if (input.IsBoughtFromTradingHall)
                {
                    inputControl.Ellipse.Fill = App.GetBrushResourceColor("OA_Rouge");
                    inputToolTip = "Buy from Trading Hall: " + inputToolTip;
                }
                inputControl.ToolTip = inputToolTip;
                System.Windows.Controls.ToolTipService.SetInitialShowDelay(inputControl, 0);
                // IndexOf returns the first match, so a duplicate entry in Inputs would be placed
                // on the same slot as the first one.
                var index = MachineNode.Inputs.IndexOf(input);
                var inputControlLeft = machineCardLeft - ((inputControl.Width * 2) / 3);
                // (machineCardHeight - 25) / Count is integer division, so each slot height is
                // truncated. For Height 1 with 2 inputs the slot is 55: index 0 gets 25 + 25 +
                // 27.5 - 14 = 63.5 and index 1 gets 118.5. The -14 centres a 28-tall badge on the
                // slot midpoint.
                var inputControlTop = machineCardTop + 25 + (machineCardHeight - 25) / MachineNode.Inputs.Count * (index + 0.5) - 14;
                Canvas.SetLeft(inputControl, inputControlLeft);
                Canvas.SetTop(inputControl, inputControlTop);
                container.Children.Add(inputControl);

                // Stores the badge position in whole-canvas coordinates (container offset added)
                // with a fixed 56 x 28 size. The connector ends its line at this rectangle's left
                // edge.
                input.OutDisplayRect = new Rect(machineLeft + inputControlLeft, machineTop + inputControlTop, 56, 28);
            }

            foreach (var output in MachineNode.Outputs)
            {
                var outputControl = new UCProdLineOutput();
                outputControl.DataContext = output;
                outputControl.TextBlockQuantity.Text = string.Format("{0:N0}", output.Quantity);
                outputControl.ImageMerchandiseType.MerchandiseType = output.MerchandiseType;
                string outputToolTip = string.Format("{0:N0} x {1}", output.Quantity, output.MerchandiseType.Name);
                if (output.IsByProduct)
                {
                    outputControl.Ellipse.Fill = App.GetBrushResourceColor("OA_VertClair");
                    outputToolTip = "By product: " + outputToolTip;
                }
                outputControl.ToolTip = outputToolTip;
                System.Windows.Controls.ToolTipService.SetInitialShowDelay(outputControl, 0);
                var width = 56;
                var height = 28;
                // The first output of a level-0 node is drawn at double size, 112 x 56, and the
                // centring and stored rectangle below use that size.
                if (MachineNode.Level == 0 && MachineNode.Outputs.IndexOf(output) == 0)
                {
                    width *= 2;
                    height *= 2;
                    outputControl.Width = width;
                    outputControl.Height = height;
                }
                var index = MachineNode.Outputs.IndexOf(output);
                // Outputs sit 18 pixels inside the card's right edge; for Height 1 that is 32 +
                // 135 - 18 = 149.
                var outputControlLeft = machineCardLeft + 135 - 18;
                var outputControlTop = machineCardTop + 25 + (machineCardHeight - 25) / MachineNode.Outputs.Count * (index + 0.5) - height / 2;
                Canvas.SetLeft(outputControl, outputControlLeft);
                Canvas.SetTop(outputControl, outputControlTop);
                container.Children.Add(outputControl);

                // The connector starts its line at this rectangle's right edge.
                output.InDisplayRect = new Rect(machineLeft + outputControlLeft, machineTop + outputControlTop, width, height);
            }

            return container;
        }

        /// <summary>
        /// Machines return 1 and connectors return 2, so connectors have the higher z-index of the
        /// two.
        /// </summary>
        protected override int GetZIndex()
        {
            return 1;
        }

        /// <summary>
        /// SelectedRecipe is the bindable choice; the parent, not this object, applies it for the
        /// node's merchandise type.
        /// </summary>
        private void CMDUpdateRecipe()
        {
            Parent.SelectRecipe(MachineNode.MerchandiseType, SelectedRecipe);
        }

        /// <summary>
        /// IsHighlighted must be set before PopulateCanvas, because CreateUIElement reads it to
        /// choose between the two short stubs and the full orange line.
        /// </summary>
        public void RedrawConnectors(bool highlight)
        {
            foreach (var connector in Connectors)
            {
                connector.IsHighlighted = highlight;
                connector.PopulateCanvas();
            }
        }
    }

    public class VMDRProdLineConnector : VMDrawable
    {
        /// <summary>
        /// Holds the rectangles that the machines at each end wrote during their layout.
        /// </summary>
        private ConnectorNode _connector;
        public bool IsHighlighted { get; set; }

        public VMDRProdLineConnector(ConnectorNode connector, Canvas canvas) : base(canvas)
        {
            _connector = connector;
        }

        protected override System.Windows.UIElement CreateUIElement()
        {
            // A connector with no machine at one end produces no element.
            if (_connector.InMachine == null || _connector.OutMachine == null)
            {
                return null;
            }

            // The line starts 4 pixels right of the output badge (InDisplayRect) and ends 4 pixels
            // left of the input badge (OutDisplayRect), both at vertical centre.
            double inX = _connector.InDisplayRect.X + _connector.InDisplayRect.Width + 4;
            double inY = _connector.InDisplayRect.Y + _connector.InDisplayRect.Height / 2;
            double outX = _connector.OutDisplayRect.X - 4;
            double outY = _connector.OutDisplayRect.Y + _connector.OutDisplayRect.Height / 2;

            string tooltip = string.Format("{0:N0} x {1}", _connector.Quantity, _connector.MerchandiseType.Name);

            // With connectors minimized, only a highlighted connector is drawn in full; the others
            // become two short stubs.
            if (LocalConf.Current.IndustriesMinimizeConnectors && !IsHighlighted)
            {
                var connLine = new Canvas();

                // *** draw 1st part

                int portionLength = 20;
                double dx = outX - inX;
                double dy = outY - inY;
                double norm = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                // Both ratios equal 20 / length, so d * ratio is a 20-pixel step along the line.
                // For example, from (0,0) to (100,0) the length is 100 and the ratio 0.2, so the
                // stubs run (0,0)-(20,0) and (80,0)-(100,0).
                double ndx = portionLength / norm;
                double ndy = portionLength / norm;

                double outXConn1 = inX + dx * ndx;
                double outYConn1 = inY + dy * ndy;

                Line line1 = new Line { X1 = inX, Y1 = inY, X2 = outXConn1, Y2 = outYConn1, Stroke = VMDrawable.ConnectorLineBrush, StrokeThickness = 3 };

                // *** draw 2nd part

                double inXConn2 = outX - (dx * ndx);
                double inYConn2 = outY - (dy * ndy);

                Line line2 = new Line { X1 = inXConn2, Y1 = inYConn2, X2 = outX, Y2 = outY, Stroke = VMDrawable.ConnectorLineBrush, StrokeThickness = 3 };

                connLine.Children.Add(line1);
                connLine.Children.Add(line2);

                // The tooltip sits on the containing canvas, so hovering either stub shows it.
                connLine.ToolTip = tooltip;
                System.Windows.Controls.ToolTipService.SetInitialShowDelay(connLine, 0);
                connLine.Cursor = System.Windows.Input.Cursors.Help;
                return connLine;
            }

            var line = new Line();
            line.X1 = inX;
            line.Y1 = inY;
            line.X2 = outX;
            line.Y2 = outY;
            // The full line is orange when highlighted; otherwise it uses the shared connector
            // brush.
            line.Stroke = (IsHighlighted) ? System.Windows.Media.Brushes.Orange : VMDrawable.ConnectorLineBrush;
            line.StrokeThickness = 3;
            line.ToolTip = tooltip;
            line.Cursor = System.Windows.Input.Cursors.Help;
            System.Windows.Controls.ToolTipService.SetInitialShowDelay(line, 0);
            return line;
        }

        protected override int GetZIndex()
        {
            return 2;
        }
    }
}
