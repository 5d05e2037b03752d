using System.Linq;
using Containers.Controllers;
using Survival.Signals;
using Things.Models;

namespace Things
{
    /// <summary>
    /// Crafts from the backpack: ingredients are spent, tools only have to be there.
    /// </summary>
    public class CraftingQueue
    {
        private readonly StackContainer _backpack;
        private readonly ItemCrafted _itemCrafted;

        public CraftingQueue(StackContainer backpack, ItemCrafted itemCrafted)
        {
            _backpack = backpack;
            _itemCrafted = itemCrafted;
        }

        public bool Check(Recipe recipe, int quantity)
        {
            return recipe.Ingredients.All(t => _backpack.Count(t.Thing) >= t.Amount * quantity)
                && recipe.Tools.All(t => _backpack.Contains(t));
        }

        /// <summary>
        /// Does not check; call Check first.
        /// </summary>
        public void Apply(Recipe recipe, int quantity)
        {
            foreach (Ingredient ingredient in recipe.Ingredients)
            {
                _backpack.Remove(ingredient.Thing, ingredient.Amount * quantity);
            }

            _backpack.Put(recipe.Result.Thing, recipe.Result.Amount * quantity);
            _itemCrafted.Fire();
        }
    }
}
