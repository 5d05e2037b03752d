/*
 * Drives the craft info panel for whichever recipe the RecipeSelect signal last delivered.
 * SetRecipe builds one requirement icon per ingredient, plus one for the first tool, using
 * inventory counts. It then either reports a full inventory or enables crafting when one unit is
 * affordable. OnCraft checks the queue, applies the craft, logs it, and redraws the same recipe so
 * the counts reflect the spent ingredients.
 */
using System.Collections.Generic;
using System.Linq;

using Acme.Analytics;
using Acme.Gui;
using Acme.Localization.Controllers;

using Containers.Controllers;

using Survival.Signals;
using Survival.Views.Panels;

using Things;
using Things.Models;

using UnityEngine;

namespace Survival.Windows.Panels
{
    public class CraftInfoManager : ICrafting, IPanel
    {
        public string Uid { get { return "CraftInfo"; } }

        private Recipe _selected;

        private readonly UICraftInfoPanel _panel;
        private readonly Items _db;
        /// <summary>
        /// Starts at 1, and both OnCraft and the analytics use it as the number of results to
        /// craft.
        /// </summary>
        private int _quantity = 1;

        private readonly CraftingQueue _queue;
        private readonly StackContainer _inventory;
        private readonly LocalizationManager _localization;
        private readonly RecipeSelect _onSelect;
        private readonly AnalyticsManager _analytics;

        private Recipe _current;

        public CraftInfoManager(UICraftInfoPanel panel, Items db, AnalyticsManager analytics, CraftingQueue queue, StackContainer inventory, LocalizationManager localization, RecipeSelect onSelect)
        {
            _analytics = analytics;
            _queue = queue;
            _inventory = inventory;
            _localization = localization;
            _onSelect = onSelect;
            _panel = panel;
            _db = db;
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
            _panel.Listen(OnCraft);
            _onSelect.Listen(SetRecipe);
        }

        public void Unlisten()
        {
            _panel.Unlisten();
            _onSelect.Unlisten(SetRecipe);
        }

        private bool OnCraft()
        {
            // Refuses to craft when no recipe has been selected yet, the quantity is below 1, or
            // the queue rejects it. Returning false tells the panel nothing was crafted.
            if (_quantity < 1 || _selected == null || !_queue.Check(_selected, _quantity))
            {
                return false;
            }

            _queue.Apply(_selected, _quantity);

            var events = new Dictionary<string, object>
                             {
                                 { "item", _selected.Uid },
                                 { "quantity", _quantity.ToString() },
                                 { "ingredients", _selected.Ingredients.ToDictionary(t => t.Thing.Uid, t => t.Amount.ToString()) }
                             };
            _analytics.Event("game.craft.item", events);

            // Redrawing rebuilds the counts and the craft-button state after ingredients were
            // consumed.
            SetRecipe(_current);

            return true;
        }

        private void SetRecipe(Recipe recipe)
        {
            _current = recipe;
            var icons = new List<UICraftInfoPanel.Icon>();

            _selected = recipe;

            foreach (Ingredient ingredient in recipe.Ingredients)
            {
                icons.Add(new UICraftInfoPanel.Icon
                {
                    Sprite = _db.Get(ingredient.Thing).Icon,
                    Require = ingredient.Amount,
                    Total = _inventory.Count(ingredient.Thing)
                });
            }

            // Only the first tool is shown, always as needing one, and further tools get no icon.
            if (recipe.Tools.Length > 0)
            {
                icons.Add(new UICraftInfoPanel.Icon
                          {
                              Sprite = _db.Get(recipe.Tools[0]).Icon,
                              Require = 1,
                              Total = _inventory.Count(recipe.Tools[0])
                          });
            }

            _panel.SetInfo(_localization.Get(recipe.Uid, "Name"), _localization.Get(recipe.Uid, "Description"), recipe.Icon, icons.ToArray());

            // A full inventory takes priority: the localized "Full" text is shown even when the
            // ingredients would suffice.
            if (!_inventory.IsEnoughSpace(recipe.Result.Thing, recipe.Result.Amount))
            {
                _panel.SetPanel(_localization.Get("Inventory", "Full"));
            }
            else
            {
                _panel.SetCraft(_queue.Check(recipe, 1));
            }
        }
    }
}
