/*
 * Wraps machine types and their recipes for the encyclopedia view. VMMachineType builds one
 * VMRecipe per recipe, passing the food-rations type so each recipe can price staff food. It then
 * selects the first recipe and keeps IndustryPointsCostIsPositive in step with the selected
 * recipe. Its SelectCommand sets the parent's selection, and the parent in turn sets IsSelected
 * back on it. VMRecipe computes per-cycle and per-day values once and stores them as TabLine rows
 * for display.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMachineType : BaseViewModel
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        private VMRecipe? _selectedRecipe;
        public VMRecipe? SelectedRecipe
        {
            get { return _selectedRecipe; }
            set { _selectedRecipe = value; OnPropertyChanged("SelectedRecipe"); }
        }

        /// <summary>
        /// Parent whose selection Select changes.
        /// </summary>
        VMEncyclopediaMachines _parentVM;

        public MachineType MachineType { get; set; }
        public System.Windows.Media.ImageSource ThumbnailImageSource { get; set; }
        public System.Windows.Media.ImageSource BackgroundImageSource { get; set; }
        public BaseCommand SelectCommand { get; set; }
        public List<VMRecipe> Recipes { get; set; }
        public string FactoryCategoriesDisplay { get; set; }
        public Boolean IndustryPointsCostIsPositive { get; set; }

        public VMMachineType(VMEncyclopediaMachines parentVM, MerchandiseType merchandiseTypeFoodRations, MachineType machineType)
        {
            _parentVM = parentVM;
            MachineType = machineType;
            // Comma-joined category names, for example "Food, Tools"; empty when the type has no
            // category mappings.
            FactoryCategoriesDisplay = string.Join(", ", MachineType.FactoryCategoriesMappings.Select(m => m.FactoryCategory.Name));
            // The IsDisabled flag selects which image variant is loaded, both here and for the
            // background.
            ThumbnailImageSource = IndustryBusiness.GetMachineTypeSmallImageSource(machineType, machineType.IsDisabled);
            BackgroundImageSource = IndustryBusiness.GetMachineTypeEncyclopediaImageSource(machineType, machineType.IsDisabled);
            SelectCommand = new BaseCommand(Select);
            Recipes = machineType.Recipes.Select(r => new VMRecipe(machineType, merchandiseTypeFoodRations, r)).ToList();
            // Setting this raises the change handler, which reads SelectedRecipe.Recipe when a
            // recipe is selected.
            SelectedRecipe = Recipes.FirstOrDefault();
        }

        private void Select()
        {
            _parentVM.SelectedMachineType = this;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "SelectedRecipe")
            {
                // Zero counts as positive; with no selected recipe the lifted comparison is false.
                IndustryPointsCostIsPositive = SelectedRecipe?.Recipe.ProductionCycleIndustryPoints >= 0;
            }
        }
    }

    public class VMRecipe : BaseViewModel
    {
        public MachineType MachineType { get; set; }
        public Recipe Recipe { get; set; }
        public double IPPerDay { get; set; }
        public Decimal ProfitsPerDay { get; set; }
        public List<TabLine> TabLines { get; set; }

        const string NA = "N/A";
        public VMRecipe(MachineType machineType, MerchandiseType merchandiseTypeFoodRations, Recipe recipe)
        {
            MachineType = machineType;
            Recipe = recipe;

            TabLines = new List<TabLine>();
            // Header row; the first column is left empty.
            TabLines.Add(new TabLine() { Text1 = null, Text2 = "Per cycle", Text3 = "Per day" });

            var inputsValue = Recipe.Inputs.Sum(i => i.Quantity * i.MerchandiseType.BasePricePerUnit);
            // The per-day value divides by the cycle length in days; for example, a 12-hour cycle
            // with inputs worth 50 gives 50 / 0.5 = 100 per day. A zero ProductionTimeInHours
            // makes the double infinite or NaN, which Convert.ToDecimal rejects with an
            // OverflowException.
            var inputsValuePerDay = Convert.ToDecimal(Convert.ToDouble(inputsValue) / (Recipe.ProductionTimeInHours / 24d));
            // A recipe with no priced inputs shows N/A in both columns instead of zeros.
            if (inputsValue == 0)
            {
                TabLines.Add(new TabLine() { Text1 = "Inputs value", Text2 = NA, Text3 = NA });
            }
            else
            {
                TabLines.Add(new TabLine() { Text1 = "Inputs value", Text2 = string.Format("{0:N2} Cr.", inputsValue), Text3 = string.Format("{0:N2} Cr.", inputsValuePerDay) });
            }

            // Staff price sum divided by 15, plus food at one ration per worker, as in the weekly
            // costs of the production-line machine.
            var staffCost = MachineType.WorkGroupDefinitions.Sum(g => g.Quantity * g.MerchandiseType.BasePricePerUnit) / 15;
            var foodCost = MachineType.WorkGroupDefinitions.Sum(g => g.Quantity * merchandiseTypeFoodRations.BasePricePerUnit);
            var totalStaffFoodCost = staffCost + foodCost;
            var totalStaffFoodCostPerDay = Convert.ToDecimal(Convert.ToDouble(totalStaffFoodCost) * (Recipe.ProductionTimeInHours / 24d));
            TabLines.Add(new TabLine() { Text1 = "Staff + food costs", Text2 = string.Format("{0:N2} Cr.", totalStaffFoodCostPerDay), Text3 = string.Format("{0:N2} Cr.", totalStaffFoodCost) }); 

            var outputsValue = Recipe.Outputs.Sum(i => i.Quantity * i.MerchandiseType.BasePricePerUnit);
            var outputsValuePerDay  = Convert.ToDecimal(Convert.ToDouble(outputsValue) / (Recipe.ProductionTimeInHours / 24d));
            if (outputsValue == 0)
            {
                TabLines.Add(new TabLine() { Text1 = "Outputs value", Text2 = NA, Text3 = NA });
            }
            else
            {
                TabLines.Add(new TabLine() { Text1 = "Outputs value", Text2 = string.Format("{0:N2} Cr.", outputsValue), Text3 = string.Format("{0:N2} Cr.", outputsValuePerDay) });
            }

            var profit = outputsValue - inputsValue - totalStaffFoodCostPerDay;
            // For example, outputs of 300 per day, inputs of 100 per day and staff plus food of 40
            // give 160.
            ProfitsPerDay = outputsValuePerDay - inputsValuePerDay - totalStaffFoodCost;

            // Profit shows N/A whenever outputs are worth nothing, even if inputs are priced.
            if (outputsValue == 0)
            {
                TabLines.Add(new TabLine() { Text1 = "Profit estimation", Text2 = NA, Text3 = NA });
            }
            else
            {
                TabLines.Add(new TabLine() { Text1 = "Profit estimation", Text2 = string.Format("{0:N2} Cr.", profit), Text3 = string.Format("{0:N2} Cr.", ProfitsPerDay) });
            }

            var industryPointsValue = recipe.ProductionCycleIndustryPoints;
            // For example, 6 IP per 12-hour cycle gives 12 IP per day, which is also stored in
            // IPPerDay.
            var industryPointsValuePerDay = industryPointsValue / (Recipe.ProductionTimeInHours / 24d);
            IPPerDay = industryPointsValuePerDay;
            TabLines.Add(new TabLine() { Text1 = "Industry Points", Text2 = string.Format("{0:N2}", industryPointsValue), Text3 = string.Format("{0:N2}", industryPointsValuePerDay) });
        }
    }

    /// <summary>
    /// One display row of three text cells: label, per-cycle value, then per-day value.
    /// </summary>
    public class TabLine
    {
        public string? Text1 { get; set; }
        public string? Text2 { get; set; }
        public string? Text3 { get; set; }
    }
}
