/*
 * Drives a production-line diagram for one selected merchandise. Property changes are routed
 * through OnPropertyChanged. Selecting a merchandise first sets AmountPerWeek to one machine's
 * weekly output, then draws. Changing the amount or connector display redraws, and display flags
 * are saved to local configuration. Drawing needs the Canvas supplied through SetCanvas. It asks
 * ProductionLineBusiness for a line honoring per-merchandise recipe overrides, creates drawing
 * view models for machines and connectors, and totals weekly IP, running costs, revenues and
 * profits.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class VMEncyclopediaProdLine : BaseViewModel
    {
        private int _amountPerWeek;
        public int AmountPerWeek
        {
            get
            {
                return _amountPerWeek;
            }
            set
            {
                // The setter raises the notification even when the value is unchanged, so
                // assigning any amount triggers a redraw.
                _amountPerWeek = value;
                OnPropertyChanged(nameof(AmountPerWeek));
            }
        }
        private VMMerchandiseType _selectedMerchandiseType;
        public VMMerchandiseType SelectedMerchandiseType
        {
            get
            {
                return _selectedMerchandiseType;
            }
            set
            {
                _selectedMerchandiseType = value;
                OnPropertyChanged(nameof(SelectedMerchandiseType));
            }
        }

        private bool _minimizeConnectors;
        public bool MinimizeConnectors
        {
            get
            {
                return _minimizeConnectors;
            }
            set
            {
                _minimizeConnectors = value;
                OnPropertyChanged(nameof(MinimizeConnectors));
            }
        }

        private bool _showRunningCostsAndIPs;
        public bool ShowRunningCostsIPs
        {
            get
            {
                return _showRunningCostsAndIPs;
            }
            set
            {
                _showRunningCostsAndIPs = value;
                OnPropertyChanged(nameof(ShowRunningCostsIPs));
            }
        }

        private double _totalWeeklyIPAmount;
        public double TotalWeeklyIPAmount
        {
            get
            {
                return _totalWeeklyIPAmount;
            }
            set
            {
                _totalWeeklyIPAmount = value;
                OnPropertyChanged(nameof(TotalWeeklyIPAmount));
            }
        }

        private decimal _totalWeeklyRunningCosts;
        public decimal TotalWeeklyRunningCosts
        {
            get
            {
                return _totalWeeklyRunningCosts;
            }
            set
            {
                _totalWeeklyRunningCosts = value;
                OnPropertyChanged(nameof(TotalWeeklyRunningCosts));
            }
        }

        private decimal _totalWeeklyRevenues;
        public decimal TotalWeeklyRevenues
        {
            get
            {
                return _totalWeeklyRevenues;
            }
            set
            {
                _totalWeeklyRevenues = value;
                OnPropertyChanged(nameof(TotalWeeklyRevenues));
            }
        }

        private decimal _totalWeeklyProfits;
        public decimal TotalWeeklyProfits
        {
            get
            {
                return _totalWeeklyProfits;
            }
            set
            {
                _totalWeeklyProfits = value;
                OnPropertyChanged(nameof(TotalWeeklyProfits));
            }
        }

        private Canvas _canvas;

        private Dictionary<Guid, Recipe> _overrideRecipes;

        private Dictionary<Guid, int> _amountForRecipe;

        public VMEncyclopediaProdLine()
        {
            // These assignments already run through OnPropertyChanged; the draws return early
            // because no merchandise is selected, and the two flags write their loaded values back
            // to LocalConf.
            AmountPerWeek = 100;
            MinimizeConnectors = LocalConf.Current.IndustriesMinimizeConnectors;
            ShowRunningCostsIPs = LocalConf.Current.IndustriesShowProfitsAndIPs;

            _overrideRecipes = new Dictionary<Guid, Recipe>();
            _amountForRecipe = new Dictionary<Guid, int>();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(SelectedMerchandiseType))
            {
                // ComputeAmountPerWeek assigns AmountPerWeek, which itself triggers a draw, so a
                // selection can draw twice.
                ComputeAmountPerWeek();
                DrawProductionLine();
                return;
            }
            if (propertyName == nameof(AmountPerWeek))
            {
                DrawProductionLine();
                return;
            }

            if (propertyName == nameof(MinimizeConnectors))
            {
                LocalConf.Current.IndustriesMinimizeConnectors = MinimizeConnectors;
                DrawProductionLine();
                return;
            }

            if (propertyName == nameof(ShowRunningCostsIPs))
            {
                // Only the setting is stored; the diagram is not redrawn.
                LocalConf.Current.IndustriesShowProfitsAndIPs = ShowRunningCostsIPs;
                return;
            }
        }

        /// <summary>
        /// Sets the default demand to the weekly output of one machine running the best recipe;
        /// leaves AmountPerWeek unchanged if there is no selection or no recipe.
        /// </summary>
        private void ComputeAmountPerWeek()
        {
            if (SelectedMerchandiseType == null)
                return;

            MerchandiseType selectedMerchandiseType = SelectedMerchandiseType.MerchandiseType;
            Recipe bestRecipe = ProductionLineBusiness.GetBestRecipe(selectedMerchandiseType, _overrideRecipes);
            if (bestRecipe == null)
                return;

            // E.g. 4 units every 2 hours gives 336; the cast truncates fractional results, and
            // First throws if the recipe does not output the selected merchandise.
            double amountProducedPerWeek = (bestRecipe.Outputs.First(o => o.MerchandiseTypeId == selectedMerchandiseType.Id).Quantity / bestRecipe.ProductionTimeInHours) * 24 * 7;
            AmountPerWeek = (int)amountProducedPerWeek;
        }

        public override void Init()
        {
            base.Init();
        }

        private void DrawProductionLine()
        {
            if (SelectedMerchandiseType == null)
                return;

            // Needs SetCanvas to have been called before any selection exists.
            this._canvas.Children.Clear();

            ProductionLine productionLine = ProductionLineBusiness.GenerateProductionLine(SelectedMerchandiseType.MerchandiseType, AmountPerWeek, _overrideRecipes);

            if (productionLine.Machines.Count == 0)
                return;

            // Width and height follow the cell sizes; e.g. maxPosX 2.66 gives 3.66 × 200 plus a
            // fixed extra width, and maxPosY 3 gives 4 × 185 = 740.
            this._canvas.Width = (productionLine.Machines.Max(m => m.PosX) + 1) * 200 + 74.666666666666666666666666667;
            this._canvas.Height = (productionLine.Machines.Max(m => m.PosY) + 1) * 185;

            List<VMDRProdLineConnector> connectorsVm = new List<VMDRProdLineConnector>();
            List<VMDRProdLineMachine> machinesVm = new List<VMDRProdLineMachine>();

            // A connector between two machines sits in one machine's Outputs and the other's
            // Inputs, so it gets two connector view models, one per side.
            foreach (var machine in productionLine.Machines)
            {
                VMDRProdLineMachine vmMachine = new VMDRProdLineMachine(machine, this._canvas, this);
                vmMachine.PopulateCanvas();

                foreach (var connectorIn in machine.Inputs)
                {
                    VMDRProdLineConnector vmConnectorIn = new VMDRProdLineConnector(connectorIn, this._canvas);
                    connectorsVm.Add(vmConnectorIn);
                    vmMachine.Connectors.Add(vmConnectorIn);
                }

                foreach (var connectorOut in machine.Outputs)
                {
                    VMDRProdLineConnector vmConnectorOut = new VMDRProdLineConnector(connectorOut, this._canvas);
                    connectorsVm.Add(vmConnectorOut);
                    vmMachine.Connectors.Add(vmConnectorOut);
                }

                machinesVm.Add(vmMachine);
            }

            // Connectors populate the canvas only after every machine view model has populated it.
            foreach (var connectorVm in connectorsVm)
            {
                connectorVm.PopulateCanvas();
            }

            TotalWeeklyIPAmount = machinesVm.Sum(m => m.WeeklyIPAmount);
            TotalWeeklyRunningCosts = machinesVm.Sum(m => m.WeeklyTotalRunningCost);
            // Revenue counts only by-product and main-output connectors, priced by their
            // EstimatedValue.
            TotalWeeklyRevenues = productionLine.Connectors.Where(c => c.IsByProduct || c.IsMainOutput).Sum(c => c.EstimatedValue);
            TotalWeeklyProfits = TotalWeeklyRevenues - TotalWeeklyRunningCosts;
        }

        public void SetCanvas(Canvas canvas)
        {
            this._canvas = canvas;
        }

        /// <summary>
        /// Stores the override under the merchandise id, replacing any earlier choice, and redraws
        /// without recomputing AmountPerWeek.
        /// </summary>
        public void SelectRecipe(MerchandiseType merchandiseType, Recipe selectedRecipe)
        {
            _overrideRecipes[merchandiseType.Id] = selectedRecipe;
            DrawProductionLine();
        }
    }

    /// <summary>
    /// CELL_WIDTH and CELL_HEIGHT equal the per-cell multipliers DrawProductionLine uses to size
    /// the canvas.
    /// </summary>
    public class VMDRProductionLine
    {
        public const int CELL_WIDTH = 200;
        public const int CELL_HEIGHT = 185;

        public const int UC_MACHINE_HEIGHT = 110;
        public const int UC_MACHINE_WIDTH = 135;

        public const int UC_IO_WIDTH = 56;
        public const int UC_IO_HEIGHT = 28;
    }
}
