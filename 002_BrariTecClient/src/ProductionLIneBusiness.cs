/*
 * Builds a production line for a target merchandise: it picks a recipe for it, then recurses into
 * each recipe input until an item is bought from the trading hall instead. Init must run first,
 * because it stores the machine types and flattens their recipes into one list that every other
 * method reads. GenerateProductionLine starts the recursion at level 0 with no downstream machine.
 * When the tree is complete, it asks the line to work out machine positions and inputs and
 * outputs.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public static class ProductionLineBusiness
    {
        /// <summary>
        /// Shared static state set by Init; until Init runs these are null and any other method
        /// here throws.
        /// </summary>
        static List<MachineType> _machineTypes;
        /// <summary>
        /// Recipes of all machine types in one list, so that recipe searches do not have to walk
        /// the machine types.
        /// </summary>
        static List<Recipe> _recipes;

        public static void Init(List<MachineType> allMachineTypes)
        {
            _machineTypes = allMachineTypes;
            _recipes = _machineTypes.SelectMany(t => t.Recipes).ToList();
        }

        /// <summary>
        /// Returns null when no recipe lists the type among its outputs, even if a preferred recipe
        /// exists for it. Otherwise a preferred recipe keyed by the type's Id is returned without
        /// further checks. Failing that, it takes the first recipe whose only output is the type,
        /// then the first candidate overall. Candidates are sorted by total output quantity, then
        /// by Id, so of two multi-output recipes totalling 3 and 5, the one totalling 3 wins.
        /// preferedRecipes must not be null.
        /// </summary>
        public static Recipe GetBestRecipe(MerchandiseType merchandiseType, Dictionary<Guid, Recipe> preferedRecipes)
        {
            var recipes = _recipes.Where(r => r.Outputs.Any(o => o.MerchandiseTypeId == merchandiseType.Id))
                .OrderBy(r => r.Outputs.Sum(o => o.Quantity)).ThenBy(r => r.Id).ToList();
            // Take the very first recipe alpha-numerically if doesn't exist in prefered recipes
            if (recipes.Count == 0)
                return null;

            Recipe recipe = null;

            if (preferedRecipes.ContainsKey(merchandiseType.Id))
                recipe = preferedRecipes[merchandiseType.Id];
            else
            {
                recipe = recipes.FirstOrDefault(r => r.Outputs.Count == 1 && r.Outputs.First().MerchandiseTypeId == merchandiseType.Id);
                if (recipe == null)
                    recipe = recipes.First();
            }

            return recipe;
        }

        public static ProductionLine GenerateProductionLine(MerchandiseType merchandiseType, int quantityPerWeek, 
            Dictionary<Guid, Recipe> preferedRecipes)
        {
            ProductionLine line = new ProductionLine();
            // Level 0 with a null output machine marks the final product: its connector is flagged
            // as the main output and feeds no machine.
            PopulateProdLine(null, line, merchandiseType, quantityPerWeek, 0, preferedRecipes);
            // Called once the recursion has finished, so it sees every machine and connector that
            // was added.
            line.ComputeMachinesPosAndIO(_machineTypes, _recipes);

            return line;
        }

        /// <summary>
        /// Adds one machine for the merchandise and one connector carrying requiredQuantityPerWeek
        /// from that machine to outputMachine, then recurses into each recipe input at level + 1.
        /// Below the top level, basic gear is never produced. Basic gear, and any merchandise with
        /// no recipe, becomes a trading-hall purchase connector feeding outputMachine, and that
        /// branch ends there.
        /// </summary>
        public static void PopulateProdLine(MachineNode outputMachine, ProductionLine line, MerchandiseType merchandiseType, 
            double requiredQuantityPerWeek, int level, Dictionary<Guid, Recipe> preferedRecipes)
        {
            Recipe recipe = null;
            if (level > 0 && merchandiseType.IsBasicGear)
                recipe = null;
            else
                recipe = GetBestRecipe(merchandiseType, preferedRecipes);		

            if (recipe == null)
            {
                line.AddConnectorNode(new ConnectorNode() { OutMachine = null, InMachine = outputMachine, MerchandiseType = merchandiseType,
                    Quantity = requiredQuantityPerWeek, IsBoughtFromTradingHall = true });
                return;
            }

            // All recipes producing the type, longest production time first and then by Id, are
            // passed to AddMachineNode together with the chosen recipe.
            var recipes = _recipes.Where(r => r.Outputs.Any(o => o.MerchandiseTypeId == merchandiseType.Id)).OrderByDescending(r => r.ProductionTimeInHours).ThenBy(r => r.Id).ToList();

            var output = recipe.Outputs.First(o => o.MerchandiseTypeId == merchandiseType.Id);
            var machine = line.AddMachineNode(_machineTypes, recipe, merchandiseType, level, recipes);
            var connector = line.AddConnectorNode(new ConnectorNode()
            {
                OutMachine = machine,
                InMachine = outputMachine,
                MerchandiseType = output.MerchandiseType,
                Quantity = requiredQuantityPerWeek,
                IsMainOutput = (level == 0)
            });
            // Weekly output of one machine running the recipe nonstop: 2 units every 4 hours gives
            // 2 / 4 * 168 = 84 per week. Dividing the connector quantity by this gives the machine
            // count, for example 168 / 84 = 2.
            var quantityPerRecipePerWeek = (output.Quantity / recipe.ProductionTimeInHours) * 24 * 7;
            var batchQuantity = connector.Quantity / quantityPerRecipePerWeek;
            foreach (var input in recipe.Inputs)
            {
                // Weekly input for that many machines: 2 machines consuming 3 units per 4-hour run
                // need 2 * 3 / 4 * 168 = 252 per week.
                var quantityNeeded = batchQuantity * input.Quantity / recipe.ProductionTimeInHours * 24 * 7;

                // An existing input connector for the same merchandise that already covers the
                // need stops another branch from being built. A smaller one does not, and the
                // recursion adds a further supply for the full quantity.
                var inConnector = machine.Inputs.FirstOrDefault(i => i.MerchandiseType.Id == input.MerchandiseTypeId);
                if (inConnector != null)
                    if (inConnector.Quantity >= quantityNeeded)
                        continue;

                PopulateProdLine(machine, line, input.MerchandiseType, quantityNeeded, level + 1, preferedRecipes);
            }
        }
    }
}
