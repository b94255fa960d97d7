/*
 * Bindable view model for one factory machine drawn on a grid canvas, built from a Machine record
 * and the parent factory view model. UpdateStatus is the hub: the constructor calls it, and it can
 * be called again with a fresh Machine to recompute status flags, progress, tooltip, work groups,
 * recipe choices and connector points. CreateUIElement and OnCanvasPopulated turn the machine's
 * grid cell coordinates into canvas pixels using the parent's CELL_SIZE. The commands send SOAP
 * requests off the UI thread, marshal the outcome back with InvokeOnUIThread, and pass the
 * server's returned factory or machine to the parent view model. The location commands edit a
 * single marker on a scenery map and save its coordinates back onto the machine.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMDRMachine : VMDrawable
    {
        /// <summary>
        /// Replaced wholesale by UpdateStatus; the other properties are derived from it, so setting
        /// Machine alone does not refresh them.
        /// </summary>
        private Machine _machine;
        public Machine Machine
        {
            get => _machine;
            set
            {
                _machine = value;
                OnPropertyChanged(nameof(Machine));
            }
        }

        /// <summary>
        /// Setting this also recomputes CanUpdateRecipe and RecipeIndustryPointsIsPositive through
        /// the OnPropertyChanged override.
        /// </summary>
        private Recipe _selectedRecipe;
        public Recipe SelectedRecipe
        {
            get => _selectedRecipe;
            set
            {
                _selectedRecipe = value;
                OnPropertyChanged(nameof(SelectedRecipe));
            }
        }

        private bool _showInProduction;
        public bool ShowInProduction
        {
            get => _showInProduction;
            set
            {
                _showInProduction = value;
                OnPropertyChanged(nameof(ShowInProduction));
            }
        }

        private bool _showInConstruction;
        public bool ShowInConstruction
        {
            get => _showInConstruction;
            set
            {
                _showInConstruction = value;
                OnPropertyChanged(nameof(ShowInConstruction));
            }
        }

        /// <summary>
        /// Fraction from 0 upward, capped at 1, recomputed only while the machine is in
        /// construction; otherwise it keeps its last value.
        /// </summary>
        private double _constructionProgress;
        public double ConstructionProgress
        {
            get => _constructionProgress;
            set
            {
                _constructionProgress = value;
                OnPropertyChanged(nameof(ConstructionProgress));
            }
        }

        private string _constructionDisplay;
        public string ConstructionDisplay
        {
            get => _constructionDisplay;
            set
            {
                _constructionDisplay = value;
                OnPropertyChanged(nameof(ConstructionDisplay));
            }
        }

        /// <summary>
        /// ShowNotConstructed, ShowInConstruction, ShowProduction and ShowIdle are each set from
        /// Machine.Status in UpdateStatus, so at most one of them is true.
        /// </summary>
        private bool _showNotConstructed;
        public bool ShowNotConstructed
        {
            get => _showNotConstructed;
            set
            {
                _showNotConstructed = value;
                OnPropertyChanged(nameof(ShowNotConstructed));
            }
        }

        private bool _showIdle;
        public bool ShowIdle
        {
            get => _showIdle;
            set
            {
                _showIdle = value;
                OnPropertyChanged(nameof(ShowIdle));
            }
        }

        private bool _showProduction;
        public bool ShowProduction
        {
            get => _showProduction;
            set
            {
                _showProduction = value;
                OnPropertyChanged(nameof(ShowProduction));
            }
        }

        /// <summary>
        /// Formatted as days and hours, for example "1d 6.0h"; only recomputed while in production.
        /// </summary>
        private string _productionCycleTimeDisplay;
        public string ProductionCycleTimeDisplay
        {
            get => _productionCycleTimeDisplay;
            set
            {
                _productionCycleTimeDisplay = value;
                OnPropertyChanged(nameof(ProductionCycleTimeDisplay));
            }
        }

        /// <summary>
        /// Same range and capping as ConstructionProgress; it is also passed to each output
        /// connector point when those are rebuilt.
        /// </summary>
        private double _productionProgress;
        public double ProductionProgress
        {
            get => _productionProgress;
            set
            {
                _productionProgress = value;
                OnPropertyChanged(nameof(ProductionProgress));
            }
        }

        private string _statusTooltip;
        public string StatusTooltip
        {
            get => _statusTooltip;
            set
            {
                _statusTooltip = value;
                OnPropertyChanged(nameof(StatusTooltip));
            }
        }

        private string _statusImage;
        public string StatusImage
        {
            get => _statusImage;
            set
            {
                _statusImage = value;
                OnPropertyChanged(nameof(StatusImage));
            }
        }

        /// <summary>
        /// A color name: the efficiency color for idle or producing machines, otherwise "DarkGray".
        /// </summary>
        private string _efficiencyColor;
        public string EfficiencyColor
        {
            get => _efficiencyColor;
            set
            {
                _efficiencyColor = value;
                OnPropertyChanged(nameof(EfficiencyColor));
            }
        }

        private bool _showWorkGroups;
        public bool ShowWorkGroups
        {
            get => _showWorkGroups;
            set
            {
                _showWorkGroups = value;
                OnPropertyChanged(nameof(ShowWorkGroups));
            }
        }

        /// <summary>
        /// True only when a recipe is selected and it differs from the machine's current recipe.
        /// </summary>
        private bool _canUpdateRecipe;
        public bool CanUpdateRecipe
        {
            get => _canUpdateRecipe;
            set
            {
                _canUpdateRecipe = value;
                OnPropertyChanged(nameof(CanUpdateRecipe));
            }
        }

        private string _awaitingAssignmentWorkersDisplay;
        public string AwaitingAssignmentWorkersDisplay
        {
            get => _awaitingAssignmentWorkersDisplay;
            set
            {
                _awaitingAssignmentWorkersDisplay = value;
                OnPropertyChanged(nameof(AwaitingAssignmentWorkersDisplay));
            }
        }

        /// <summary>
        /// Zero counts as positive here, because the test is greater than or equal to zero.
        /// </summary>
        private bool _recipeIndustryPointsIsPositive;
        public bool RecipeIndustryPointsIsPositive
        {
            get => _recipeIndustryPointsIsPositive;
            set
            {
                _recipeIndustryPointsIsPositive = value;
                OnPropertyChanged(nameof(RecipeIndustryPointsIsPositive));
            }
        }

        private Location _mapCenter;
        public Location MapCenter
        {
            get => _mapCenter;
            set
            {
                _mapCenter = value;
                OnPropertyChanged(nameof(MapCenter));
            }
        }

        private bool _showSetLocationMap;
        public bool ShowSetLocationMap
        {
            get => _showSetLocationMap;
            set
            {
                _showSetLocationMap = value;
                OnPropertyChanged(nameof(ShowSetLocationMap));
            }
        }

        private bool _showLoader;
        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }

        /// <summary>
        /// SetLocationTooltip and CanSetLocation raise no change notification; they are assigned
        /// once in the constructor.
        /// </summary>
        public string SetLocationTooltip { get; set; }
        public bool CanSetLocation { get; set; }

        public ObservableRangeCollection<VMDRWorkGroup> WorkGroups { get; set; }
        public List<VMDRConnectorPointIn> ConnectorPointsIn { get; set; }
        public List<VMDRConnectorPointOut> ConnectorPointsOut { get; set; }
        public List<Recipe> Recipes { get; set; }
        /// <summary>
        /// Rebuilt only for machines not yet constructed and only when the parent is not minimized,
        /// so it can be null or stale otherwise.
        /// </summary>
        public List<VMConstructionMerchandise> ConstructionMerchandises { get; set; }
        public ImageSource ImageSource { get; set; }
        public BaseCommand StartMoveCommand { get; set; }
        public BaseCommand ConstructCommand { get; set; }
        public BaseCommand SettingsCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand UpdateRecipeCommand { get; set; }
        public BaseCommand SetLocationCommand { get; set; }
        public BaseCommand SaveSetLocationCommand { get; set; }
        public BaseCommand CancelSetLocationCommand { get; set; }
        public Window SettingsWindow { get; set; }
        public VMAirportTabScenery VMAirportTabScenery { get; set; }

        /// <summary>
        /// Collections and commands are created before UpdateStatus runs, because UpdateStatus
        /// clears WorkGroups and the connector lists and would fail on null.
        /// </summary>
        public VMDRMachine(Canvas canvas, VMFactoryManage parent, Machine machine) : base(canvas, parent) 
        {
            WorkGroups = new ObservableRangeCollection<VMDRWorkGroup>();
            ConnectorPointsIn = new List<VMDRConnectorPointIn>();
            ConnectorPointsOut = new List<VMDRConnectorPointOut>();
            ConstructCommand = new BaseCommand(Construct);
            StartMoveCommand = new BaseCommand(StartMove);
            DeleteCommand = new BaseCommand(Delete);
            UpdateRecipeCommand = new BaseCommand(UpdateRecipe);
            SettingsCommand = new BaseCommand(() => Navigation.NavigateToMachineSettingsWindow(this));
            SetLocationCommand = new BaseCommand(CMDSetLocation);
            CancelSetLocationCommand = new BaseCommand(CMDCancelSetLocation);
            SaveSetLocationCommand = new BaseCommand(CMDSaveSetLocation);

            // The map center and scenery view model exist only for machine types whose efficiency
            // depends on location; the location commands read VMAirportTabScenery and assume it
            // was created here.
            CanSetLocation = IndustryBusiness.IsMachineEfficiencyLinkedToLocation(machine.MachineType.ShortId);
            if (CanSetLocation)
            {
                SetLocationTooltip = "Increase the efficiency of the " + machine.MachineType.Name + " by precisely placing it on the map.";
                MapCenter = new Location(parent.Factory.Airport.Latitude, parent.Factory.Airport.Longitude);
                VMAirportTabScenery = new VMAirportTabScenery(parent.Factory, machine);
                VMAirportTabScenery.Load();
            }

            UpdateStatus(machine);            
        }

        /// <summary>
        /// Extends change notification so that choosing a recipe immediately updates the derived
        /// flags. It compares against Machine.RecipeId, so Machine must already be set before
        /// SelectedRecipe changes.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedRecipe))
            {
                CanUpdateRecipe = SelectedRecipe != null && SelectedRecipe.Id != Machine.RecipeId;
                RecipeIndustryPointsIsPositive = SelectedRecipe != null && SelectedRecipe.ProductionCycleIndustryPoints >= 0;
            }
        }

        /// <summary>
        /// Chooses the compact or full control depending on the parent's Minimized flag, binds it
        /// to this view model, and places it by grid cells. For example, if CELL_SIZE were 20, PosX
        /// 4 and a type 3 cells wide would give a left edge of 80 and a width of 60.
        /// </summary>
        protected override UIElement CreateUIElement()
        {
            UserControl element = null;
            if (ParentVM.Minimized)
            {
                element = new UCMachineMinimized();                
            } else 
            {
                element = new UCMachine();                                
            }
            element.DataContext = this;
            Canvas.SetLeft(element, Machine.PosX * ParentVM.CELL_SIZE);
            Canvas.SetTop(element, Machine.PosY * ParentVM.CELL_SIZE);
            element.Width = Machine.MachineType.Width * ParentVM.CELL_SIZE;
            element.Height = Machine.MachineType.Height * ParentVM.CELL_SIZE;
            return element;
        }

        /// <summary>
        /// Places the input connector points on the machine's left edge and the output points on
        /// its right edge, each centered on that edge horizontally and stacked one per cell.
        /// </summary>
        protected override void OnCanvasPopulated()
        {
            base.OnCanvasPopulated();
            int machinePosX = Machine.PosX * ParentVM.CELL_SIZE;
            int machinePosY = Machine.PosY * ParentVM.CELL_SIZE;
            int machineWidth = ParentVM.CELL_SIZE * Machine.MachineType.Width;
            // Vertical offset that centers the stack of points. With a type 3 cells high and one
            // input, (3 - 1) * CELL_SIZE / 2 equals one cell, so the point sits in the middle
            // cell. With two inputs the offset is half a cell. If there are more points than
            // cells, the offset turns negative and the stack starts above the machine's top.
            int machineHeghtInPoints = (Machine.MachineType.Height - ConnectorPointsIn.Count) * ParentVM.CELL_SIZE / 2;
            foreach (VMDRConnectorPointIn point in ConnectorPointsIn)
            {
                var index = ConnectorPointsIn.IndexOf(point);
                int posX = machinePosX - (point.Width / 2);
                // Cell row for this point, plus half the space left after the point's own height,
                // so the point is vertically centered inside its cell.
                int posY = machinePosY + (index * ParentVM.CELL_SIZE) + ((ParentVM.CELL_SIZE - point.Height) / 2) + machineHeghtInPoints;
                point.SetPosition(posX, posY);
            }
            // Recomputed separately because outputs can number differently from inputs.
            machineHeghtInPoints = (Machine.MachineType.Height - ConnectorPointsOut.Count) * ParentVM.CELL_SIZE / 2;
            foreach (VMDRConnectorPointOut point in ConnectorPointsOut)
            {
                var index = ConnectorPointsOut.IndexOf(point);
                int posX = machinePosX + machineWidth - (point.Width / 2);
                int posY = machinePosY + (index * ParentVM.CELL_SIZE) + ((ParentVM.CELL_SIZE - point.Height) / 2) + machineHeghtInPoints;
                point.SetPosition(posX, posY);
            }
        }

        /// <summary>
        /// Rebuilds the construction material list and the text that summarizes charter merchandise
        /// at the airport. Nothing is refreshed while the parent is minimized.
        /// </summary>
        public void RefreshOwnedMerchandisesAtAirport()
        {
            if (ParentVM.Minimized)
            {
                return;
            }
            if (Machine.Status == MachineStatus.NotConstructed)
            {
                ConstructionMerchandises = Machine.MachineType.ConstructionMerchandises.OrderBy(m => m.Order)
                    .Select(c => new VMConstructionMerchandise(ParentVM.Factory, c, ParentVM.OwnedMerchandisesAtAirport)).ToList();
            }
            // Only charter-mode merchandise counts. Sorting by name before grouping makes the
            // groups come out alphabetically, because GroupBy keeps the order of first appearance.
            var awaitingMerchandises = ParentVM.OwnedMerchandisesAtAirport.Where(m => m.MerchandiseType.TransportationMode == MerchandiseTypeTransportationMode.Charter)
                .OrderBy(m => m.MerchandiseType.Name).GroupBy(m => m.MerchandiseType.Name);
            // Quantities are summed per type name. For example, entries of 3 and 2 "Steel" become
            // "5 x Steel".
            var awaitingDisplay = awaitingMerchandises.Select(g => $"{g.Sum(m => m.Quantity)} x {g.Key}").ToList();
            if (awaitingDisplay.Count == 0)
            {
                AwaitingAssignmentWorkersDisplay = "Awaiting assignment at " + ParentVM.Factory.Airport.ICAO + ": none";
            } else 
            {
                AwaitingAssignmentWorkersDisplay = "Awaiting assignment at " + ParentVM.Factory.Airport.ICAO + ": " + string.Join(", ", awaitingDisplay);
            }
        }

        /// <summary>
        /// Order matters here. Machine is assigned first because every following step reads it, and
        /// SelectedRecipe is chosen only after the new Machine is in place, so CanUpdateRecipe is
        /// compared against the new recipe.
        /// </summary>
        public void UpdateStatus(Machine machine)
        {
            Machine = machine;

            RefreshOwnedMerchandisesAtAirport();
            ComputeImageSource();

            ShowNotConstructed = Machine.Status == MachineStatus.NotConstructed;
            ShowInConstruction = Machine.Status == MachineStatus.InConstruction;
            ShowProduction = Machine.Status == MachineStatus.Prod;
            ShowIdle = Machine.Status == MachineStatus.Idle;
            // The status enum name becomes the image file name.
            StatusImage = string.Format("/Views/Industry/Images/machine_status/{0}.png", Machine.Status);

            // Builds one work group entry per definition, in definition order. The matching live
            // group can be null when none exists for that definition, and it is passed through as
            // is.
            WorkGroups.Clear();
            foreach (var wgDef in Machine.MachineType.WorkGroupDefinitions.OrderBy(d => d.Order))
            {
                var wg = Machine.WorkGroups.FirstOrDefault(g => g.WorkGroupDefinitionId == wgDef.Id);
                WorkGroups.Add(new VMDRWorkGroup(wgDef, wg, Machine, ParentVM.Factory, this));
            }
            // Work groups are shown only for machines that are running or idle.
            ShowWorkGroups = Machine.Status == MachineStatus.Idle || Machine.Status == MachineStatus.Prod;

            // Each branch sets only its own progress values. Progress and time values from other
            // states are left untouched, and a state whose times are missing leaves StatusTooltip
            // unchanged.
            if (Machine.Status == MachineStatus.Idle)
            {
                StatusTooltip = Machine.IdleReason;
            } else if (Machine.Status == MachineStatus.Prod && Machine.ProductionStartTime != null && Machine.ProductionEndTime != null)
            {
                double cycleTotalTimeInHours = (Machine.ProductionEndTime.Value - Machine.ProductionStartTime.Value).TotalHours;
                double cycleElapsedTimeInHours = (DateTime.UtcNow - Machine.ProductionStartTime.Value).TotalHours;
                // Elapsed time over total cycle time, capped at 1. For example, 3 h of a 12 h
                // cycle gives 0.25, and 15 h gives 1.
                ProductionProgress = Math.Min(1, cycleElapsedTimeInHours / cycleTotalTimeInHours);
                // Splits the total into whole days and leftover hours. 30 h gives "1d 6.0h", 48 h
                // gives "2d", and 5.5 h gives "5.5h". A zero-length cycle falls through to "0d
                // 0.0h".
                int days = (int)(cycleTotalTimeInHours / 24);
                double hours = cycleTotalTimeInHours - (days * 24);
                if (days == 0 && hours > 0)
                {
                    ProductionCycleTimeDisplay = $"{hours:N1}h";
                }
                else if (days > 0 && hours == 0)
                {
                    ProductionCycleTimeDisplay = $"{days}d";
                }
                else
                {
                    ProductionCycleTimeDisplay = $"{days}d {hours:N1}h";
                }
                StatusTooltip = $"{Machine.MachineType.Name}\r\n"
                    + $"{Machine.Recipe.Name}: {ProductionProgress:P0}\r\n"
                    + $"Production cycle #{Machine.ProductionCyclesCount}\r\n"
                    + $"Production start: {Machine.ProductionStartTime.Value:g}\r\n"
                    + $"Production end: {Machine.ProductionEndTime.Value:g}";
            } else if (Machine.Status == MachineStatus.InConstruction && Machine.ConstructionStartTime != null && Machine.ConstructionEndTime != null)
            {
                double constructionTotalTimeInHours = (Machine.ConstructionEndTime.Value - Machine.ConstructionStartTime.Value).TotalHours;
                double constructionElapsedTimeInHours = (DateTime.UtcNow - Machine.ConstructionStartTime.Value).TotalHours;
                ConstructionProgress = Math.Min(1, constructionElapsedTimeInHours / constructionTotalTimeInHours);
                ConstructionDisplay = $"In Construction until {Machine.ConstructionEndTime.Value:g}";
                StatusTooltip = ConstructionDisplay;
            }
            if (Machine.Status == MachineStatus.Idle || Machine.Status == MachineStatus.Prod)
            {
                EfficiencyColor = IndustryBusiness.GetEfficiencyColor(machine.GlobalEfficiency, true);
            } else
            {
                EfficiencyColor = "DarkGray";
            }

            // Recipes are listed by name. If the machine's recipe is not among them, the first one
            // is selected instead, and null is selected when the list is empty.
            Recipes = Machine.MachineType.Recipes.OrderBy(r => r.Name).ToList();
            SelectedRecipe = Recipes.FirstOrDefault(r => r.Id == machine.RecipeId);
            if (SelectedRecipe == null) 
            {
                SelectedRecipe = Recipes.FirstOrDefault();
            }

            // Connector points follow the machine's current recipe, not SelectedRecipe. Each input
            // must have an input container of the same merchandise type, otherwise First throws.
            ConnectorPointsIn.Clear();
            foreach (var input in Machine.Recipe.Inputs.OrderBy(i => i.Order).ToList())
            {
                var container = Machine.InputContainers.First(c => c.MerchandiseTypeId == input.MerchandiseTypeId);
                ConnectorPointsIn.Add(new VMDRConnectorPointIn(_canvas, container, this, 0, true));
            }

            ConnectorPointsOut.Clear();
            // The outputs follow the same rule against OutputContainers, and each point receives
            // this machine's production progress.
            foreach (var output in Machine.Recipe.Outputs.OrderBy(i => i.Order).ToList())
            {
                var container = Machine.OutputContainers.First(c => c.MerchandiseTypeId == output.MerchandiseTypeId);
                ConnectorPointsOut.Add(new VMDRConnectorPointOut(_canvas, container, this, 0, true, ProductionProgress));
            }
        }

        /// <summary>
        /// Both not-constructed and in-construction machines get the under-construction image.
        /// </summary>
        private void ComputeImageSource()
        {
            var isUnderConstruction = Machine.Status == MachineStatus.InConstruction || Machine.Status == MachineStatus.NotConstructed;
            ImageSource = IndustryBusiness.GetMachineTypeImageSource(Machine.MachineType, isUnderConstruction);
        }

        /// <summary>
        /// The request runs through Async.Run with a waiting message. On success the construction
        /// cost is subtracted locally from both the parent view model and the current company
        /// before the parent refreshes. On failure the server message is shown on the UI thread.
        /// </summary>
        private void Construct()
        {
            Async.Run(() =>
            {
                var constructResult = SoapClient.ConstructMachine(AccessParams, CurrentCompany.Id, Machine.Id);
                if (constructResult.IsOk)
                {
                    // Deduce industry points
                    ParentVM.IndustryPoints -= Machine.MachineType.ConstructionCostIndustryPoints;
                    CurrentCompany.IndustryPoints -= Machine.MachineType.ConstructionCostIndustryPoints;
                    ParentVM.Refresh();
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(constructResult.Message);
                    });
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Runs on a ThreadCatch worker. It blocks on the parent's free-position lookup for the
        /// machine's size in cells, sends that position, then applies the returned machine on the
        /// UI thread.
        /// </summary>
        private void StartMove()
        {
            ThreadCatch getValidPositionTask = new ThreadCatch(() =>
            {
                Point p = ParentVM.GetValidPosition(new Size(Machine.MachineType.Width, Machine.MachineType.Height)).Result;
                var soapResult = SoapClient.UpdateMachinePosition(AccessParams, CurrentCompany.Id, Machine.Id, (int)p.X, (int)p.Y);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.UpdateMachine(soapResult.Content, true);
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            });
            getValidPositionTask.Start();
    }

        /// <summary>
        /// The confirmation text depends on status. Only a machine that has been constructed warns
        /// about connectors and production and mentions the refund.
        /// </summary>
        private void Delete()
        {            
            if (Machine.Status == MachineStatus.NotConstructed)
            {
                if (MessageBox.Show(SettingsWindow, "Delete " + Machine.MachineType.Name + "?", "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }
            } else
            {
                if (MessageBox.Show(SettingsWindow, string.Format("Delete {0}? " +
                    "\r\nAll connectors will be removed and any ongoing production will be cancelled. " +
                    "\r\n{1} Industry Points will be refunded." +
                    "\r\nYou will not get back any construction materials.", 
                    Machine.MachineType.Name,
                    Machine.MachineType.ConstructionCostIndustryPoints), "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }
            }
            // The local machine is removed from the factory list before the server's factory is
            // applied. After that the settings window is closed and cleared, so a later command
            // would need a new window.
            Async.Run(() =>
            {
                var soapResult = SoapClient.DeleteMachine(AccessParams, CurrentCompany.Id, Machine.Id);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.Factory.Machines.Remove(Machine);
                        ParentVM.UpdateFactory(soapResult.Content);
                        SettingsWindow.Close();
                        SettingsWindow = null;
                        // Refunds only machines past the not-constructed state, since Construct is
                        // where the cost was subtracted.
                        if (Machine.Status != MachineStatus.NotConstructed)
                        {
                            // Refund industry points
                            ParentVM.IndustryPoints += Machine.MachineType.ConstructionCostIndustryPoints;
                            CurrentCompany.IndustryPoints += Machine.MachineType.ConstructionCostIndustryPoints;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Asks for confirmation because changing the recipe drops connectors and any running
        /// production. It then sends the selected recipe ID from a worker thread and applies the
        /// returned factory on the UI thread.
        /// </summary>
        private void UpdateRecipe()
        {
            if (MessageBox.Show(SettingsWindow, "Update recipe to " + SelectedRecipe.Name + "? " +
                "\r\nAll connectors will be removed and any ongoing production will be cancelled.", "Update", 
                MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }
            ShowLoader = true;
            ThreadCatch updateRecipeTask = new ThreadCatch(() =>
            {
                var soapResult = SoapClient.UpdateMachineRecipe(AccessParams, CurrentCompany.Id, Machine.Id, SelectedRecipe.Id);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.UpdateFactory(soapResult.Content);
                        SettingsWindow.Close();
                        SettingsWindow = null;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
                // Cleared after the UI update is queued, and still reached when the server reports
                // a failure.
                ShowLoader = false;
            });
            updateRecipeTask.Start();
        }

        /// <summary>
        /// Toggles the map open or closed; nothing is saved here.
        /// </summary>
        private void CMDSetLocation()
        {
            ShowSetLocationMap = !ShowSetLocationMap;
        }

        /// <summary>
        /// Moves the map marker back to the stored coordinates. If either stored coordinate is
        /// zero, the airport position is used instead, so a machine with an unset location snaps to
        /// the airport.
        /// </summary>
        private void CMDCancelSetLocation()
        {
            var machine = VMAirportTabScenery.Machines.First();
            if (Machine.Latitude == 0 || Machine.Longitude == 0)
            {
                machine.Location = new Location(ParentVM.Factory.Airport.Latitude, ParentVM.Factory.Airport.Longitude);
            } else
            {
                machine.Location = new Location(Machine.Latitude, Machine.Longitude);
            }
            ShowSetLocationMap = false;
        }

        /// <summary>
        /// Hides the map and shows the loader first. The worker then copies the marker's
        /// coordinates onto the Machine record before sending it as a one-item list, so the local
        /// record already holds the new position even if the server rejects it.
        /// </summary>
        private void CMDSaveSetLocation()
        {
            ShowSetLocationMap = false;
            ShowLoader = true;
            ThreadCatch updateLocationTask = new ThreadCatch(() =>
            {
                var machine = VMAirportTabScenery.Machines.First();
                Machine.Latitude = machine.Location.Latitude;
                Machine.Longitude = machine.Location.Longitude;
                var soapResult = SoapClient.UpdateMachineScenery(AccessParams, CurrentCompany.Id, new List<Machine> { Machine });
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.UpdateFactory(soapResult.Content);
                        SettingsWindow.Close();
                        SettingsWindow = null;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                    ShowLoader = false;
                });
            });
            updateLocationTask.Start();
        }

        /// <summary>
        /// A fixed stacking value shared by every machine element.
        /// </summary>
        protected override int GetZIndex()
        {
            return 1;
        }
    }
}
