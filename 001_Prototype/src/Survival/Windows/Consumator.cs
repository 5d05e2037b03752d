/*
 * Applies an item's consume effects and then updates inventory. The Consume signal carries the
 * item to whatever applies its health, hunger and thirst changes. Items whose effects are all zero
 * are refused. An item is used up only when OnConsume.Remove is set, and it may then leave a
 * replacement thing in the container.
 */
using System.Collections.Generic;

using Acme.Analytics;

using Containers.Controllers;
using Containers.Models;

using Survival.Signals;

using Things.Models;

namespace Survival.Windows
{
    public partial class Consumator
    {
        private readonly StackContainer _container;
        private readonly AnalyticsManager _analitics;
        private readonly Consume _consume;

        public Consumator(StackContainer container, AnalyticsManager analitics, Consume consume)
        {
            _container = container;
            _analitics = analitics;
            _consume = consume;
        }

        public void Consume(Cell cell)
        {
            Item item = cell.Thing;
            // Apply runs first because of the short-circuit. An item with effects but Remove false
            // still fires Consume and stays in place, and it logs no analytics.
            if (Apply(item) && item.OnConsume.Remove)
            {
                _analitics.Event("game.item.use", new Dictionary<string, object> { { item.Uid.ToString(), "1" } });

                // Takes exactly one unit from the given cell. The replacement goes into the
                // container, not necessarily into this cell.
                cell.Remove(1);
                if (!string.IsNullOrEmpty(item.OnConsume.Replacement))
                {
                    _container.Put(new ThingType(item.OnConsume.Replacement));
                }
            }
        }

        public void Consume(Item item)
        {
            if (Apply(item) && item.OnConsume.Remove)
            {
                _analitics.Event("game.item.use", new Dictionary<string, object> { { item.Uid.ToString(), "1" } });

                // This overload has no cell, so the unit is removed from the container by Uid
                // rather than from a specific slot.
                _container.Remove(item.Uid);
                if (!string.IsNullOrEmpty(item.OnConsume.Replacement))
                {
                    _container.Put(new ThingType(item.OnConsume.Replacement));
                }
            }
        }

        /// <summary>
        /// True when consuming the item changes the player's health, hunger or thirst.
        /// </summary>
        public bool Consumable(Item item) => item.OnConsume.Health != 0 || item.OnConsume.Hunger != 0 || item.OnConsume.Thirst != 0;

        /// <summary>
        /// Negative values count as effects too, so an item with only Health -5 is still applied.
        /// </summary>
        private bool Apply(Item item)
        {
            if (!Consumable(item))
            {
                return false;
            }

            _consume.Fire(item);
            return true;
        }
    }
}
