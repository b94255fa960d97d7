/*
 * Groups a merchandise type with a list of recipes and one selected recipe.
 */
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class RecipeChoice
    {
        public MerchandiseType MerchandiseType { get; set; }
        public Recipe SelectedRecipe { get; set; }
        public List<Recipe> Recipes { get; set; }
    }
}
