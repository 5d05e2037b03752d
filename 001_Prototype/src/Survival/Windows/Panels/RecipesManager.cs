/*
 * Links the recipe list panel to the crafting window. The panel's buttons are built once from the
 * Items asset at construction. Listen makes each button click fire RecipeSelect with its recipe,
 * and Unlisten removes the click callbacks.
 */
using Acme.Gui;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Models;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The recipe list of the crafting window; picking a recipe fires RecipeSelect.
    /// </summary>
    public class RecipesManager : ICrafting, IPanel
    {
        public string Uid { get { return "Recipes"; } }

        private readonly UIRecipesPanel _panel;
        private readonly RecipeSelect _onSelect;

        public RecipesManager(UIRecipesPanel panel, Items items, RecipeSelect onSelect)
        {
            _panel = panel;
            _onSelect = onSelect;

            // The buttons are built here once; Listen and Unlisten only wire and unwire these same
            // buttons.
            _panel.Set(items.Recipes);
        }

        public void Attach(Transform parent)
        {
            _panel.Attach(parent);
        }

        public void Detach()
        {
            _panel.Detach();
        }

        public void Listen()
        {
            _panel.Listen(OnSelect);
        }

        public void Unlisten()
        {
            _panel.Unlisten();
        }

        private void OnSelect(Recipe recipe)
        {
            _onSelect.Fire(recipe);
        }
    }
}
