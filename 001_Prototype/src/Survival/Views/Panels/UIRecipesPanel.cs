/*
 * Builds one button per recipe from a template, then on Listen makes each button report its
 * recipe. Set must run before Listen, which pairs buttons with recipes by index.
 */
using System;
using System.Collections.Generic;
using Acme.Gui;
using Other.UISupport;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    /// <summary>
    /// One button per recipe, each named after its recipe's uid and showing its icon.
    /// </summary>
    public class UIRecipesPanel : AbstractPanel
    {
        [SerializeField]
        private UISimpleButton _recipe;

        private readonly List<UISimpleButton> _buttons = new List<UISimpleButton>();
        private Recipe[] _recipes;

        public void Set(Recipe[] recipes)
        {
            _recipes = recipes;
            foreach (Recipe recipe in recipes)
            {
                // Each clone becomes a child of this panel; false keeps its local layout rather
                // than its world position.
                UISimpleButton button = Instantiate(_recipe, transform, false);
                button.name = recipe.Uid;
                button.GetComponent<Image>().SetSprite(recipe.Icon);
                // The clone copies the template's active state, so it is switched on here.
                button.gameObject.SetActive(true);
                _buttons.Add(button);
            }
        }

        public void Listen(Action<Recipe> onSelect)
        {
            for (int i = 0; i < _buttons.Count; i++)
            {
                // Button i was made from recipe i in Set. Copying the recipe to a local gives each
                // callback its own recipe rather than the loop's shared i.
                Recipe recipe = _recipes[i];
                _buttons[i].Listen(() => onSelect(recipe));
            }
        }

        public override void Unlisten()
        {
            foreach (UISimpleButton button in _buttons)
            {
                button.Unlisten();
            }
        }
    }
}
