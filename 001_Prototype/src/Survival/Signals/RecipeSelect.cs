using Things.Models;
using Zenject;

namespace Survival.Signals
{
    /// <summary>
    /// Fired with the recipe picked in the recipe list.
    /// </summary>
    public class RecipeSelect : Signal<RecipeSelect, Recipe> { }
}
