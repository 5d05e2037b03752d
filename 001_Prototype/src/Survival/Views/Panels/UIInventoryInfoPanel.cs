/*
 * Fills an inventory info panel. Set writes the player's name, level, health, bleed, hunger and
 * thirst to text fields and a health bar in one call. SetEquipment, Listen and Refresh pass the
 * storage, the cell and drag callbacks, and refresh requests straight through to one drag
 * container display.
 */
using Acme.Gui;
using Containers;
using Survival.Widgets;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    public class UIInventoryInfoPanel : AbstractPanel
    {
        [SerializeField]
        private Text _playerName;

        [SerializeField]
        private Text _level;

        [SerializeField]
        private Image _health;

        [SerializeField]
        private Text _healthAmount;

        [SerializeField]
        private Text _bleed;

        [SerializeField]
        private Text _hunger;

        [SerializeField]
        private Text _thirst;

        [SerializeField]
        private UIDragContainerDisplay _items;

        public void SetEquipment(IStorage storage)
        {
            _items.Initialize(storage);
        }

        public void Listen(Action<int, IStorage> onCell, Action<int, IStorage> onDrag, UIDragItem dragItem)
        {
            _items.Listen(onCell, onDrag, dragItem);
        }

        public void Set(string playerName, int level, float health, int bleed, int hunger, int thirst)
        {
            _playerName.text = playerName;

            _level.text = level.ToString();

            _health.fillAmount = health;

            // Health is read as a fraction: 0.456 fills the bar to 45.6% and shows "45", because
            // the int cast truncates rather than rounds.
            _healthAmount.text = ((int)(health * 100)).ToString();

            _bleed.text = bleed.ToString();

            _hunger.text = hunger.ToString();

            _thirst.text = thirst.ToString();
        }

        public void Refresh()
        {
            _items.Refresh();
        }
    }
}
