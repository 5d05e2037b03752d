/*
 * Treats a storage as an inventory of kinds rather than of positions. Items go into the first
 * cells that can take them, counts are summed across cells, and removals drain cells in order. Put
 * and IsEnoughSpace walk the cells by the same rules, one changing them and the other only
 * counting. Per-cell capacity is the kind's StackSize from the item database.
 */
using System;
using System.Linq;
using Containers.Models;
using Zenject;

namespace Containers.Controllers
{
    public class StackContainer : AbstractContainer
    {
        [Inject]
        public StackContainer(IStorage storage, Things.Models.Items database) : base(storage, database)
        {
        }

        /// <summary>
        /// A stackable kind first tops up partial stacks of the same kind, then fills empty cells
        /// up to capacity each. With capacity 10, cells [8, empty, empty] and a count of 15: the
        /// first cell takes 2 and leaves 13, the next takes 10 and leaves 3, and the last takes 3,
        /// so Put returns true.
        /// </summary>
        public bool Put(Things.Models.ThingType value, int count = 1)
        {
            if (value.Is(Things.Models.Item.None) || count < 1)
                return false;

            // A kind missing from the database is logged and refused.
            var settings = _database.Get(value);
            if (settings == null)
            {
                UnityEngine.Debug.Log("[StackContainer] pick: " + value.Uid);
                return false;
            }
            var capacity = settings.StackSize;

            if (settings.Stackable)
            {
                foreach (var cell in Storage.Cells)
                {
                    if (cell.Quantity >= capacity || !cell.Contains(value))
                        continue;

                    if (cell.Quantity + count <= capacity)
                    {
                        cell.Add(count);
                        Storage.Fire();
                        return true;
                    }

                    var slot = capacity - cell.Quantity;
                    cell.Add(slot);
                    count -= slot;
                }
            }

            // A non-stackable kind comes straight to this loop and only uses empty cells.
            foreach (var cell in Storage.Cells)
            {
                if (cell.IsEmpty())
                {
                    if (count > capacity)
                    {
                        count -= capacity;
                        cell.Put(settings, capacity);
                    }
                    else
                    {
                        cell.Put(settings, count);
                        Storage.Fire();
                        return true;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Follows the same walk as Put without changing any cell. With capacity 10, one cell
        /// holding 8 and two empty cells, a count of 22 fits (2 + 10 + 10) and returns true, while
        /// 23 leaves 1 unplaced and returns false.
        /// </summary>
        public bool IsEnoughSpace(Things.Models.ThingType value, int count = 1)
        {
            if (value.Is(Things.Models.Item.None) || count < 1)
                return false;

            Things.Models.Item settings = _database.Get(value);
            if (settings == null)
            {
                UnityEngine.Debug.Log("[StackContainer] pick: " + value.Uid);
                return false;
            }
            var capacity = settings.StackSize;

            if (settings.Stackable)
            {
                foreach (var cell in Storage.Cells)
                {
                    if (cell.Quantity >= capacity || !cell.Contains(value))
                        continue;

                    if (cell.Quantity + count <= capacity)
                    {
                        return true;
                    }

                    var slot = capacity - cell.Quantity;
                    count -= slot;
                }
            }

            foreach (var cell in Storage.Cells)
            {
                if (cell.IsEmpty())
                {
                    if (count > capacity)
                    {
                        count -= capacity;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the item in the first non-empty cell, or null when every cell is empty.
        /// </summary>
        public Things.Models.Item Head() => Storage.Cells.Where(t => !t.IsEmpty()).Select(t => t.Thing).FirstOrDefault();

        /// <summary>
        /// Selects every cell of the kind, clears the selection on all other cells, and then fires.
        /// It throws when no cell holds the kind, which includes the None kind.
        /// </summary>
        public void Select(Things.Models.ThingType value)
        {
            var success = false;
            if (value.Is(Things.Models.Item.None) == false)
                foreach (var cell in Storage.Cells)
                {
                    if (cell.Contains(value))
                    {
                        cell.Selected = true;
                        success = true;
                    }
                    else
                    {
                        cell.Selected = false;
                    }
                }

            if (success is false)
                throw new Exception($"No item of \"{value}\" kind in inventory!");

            Storage.Fire();
        }

        /// <summary>
        /// Sums the quantity over every cell of the kind; None counts as 0.
        /// </summary>
        public int Count(Things.Models.ThingType value) => value.Is(Things.Models.Item.None) ? 0 : Storage.Cells.Where(t => t.Contains(value)).Sum(t => t.Quantity);

        /// <summary>
        /// Takes one unit from the first cell of the kind, and Cell.Remove empties that cell if it
        /// reaches zero.
        /// </summary>
        public bool Remove(Things.Models.ThingType value)
        {
            if (value.Is(Things.Models.Item.None))
                return false;

            foreach (var cell in Storage.Cells)
            {
                if (cell.Contains(value))
                {
                    cell.Remove(1);
                    Storage.Fire();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Refuses when the total is short; otherwise it drains cells in order. With cells holding
        /// 3 and 5 and a count of 6, the first cell is emptied and 3 are still owed, so the second
        /// cell is left with 2.
        /// </summary>
        public bool Remove(Things.Models.ThingType value, int count)
        {
            if (value.Is(Things.Models.Item.None) || Count(value) < count)
                return false;

            foreach (var cell in Storage.Cells)
            {
                if (cell.Contains(value))
                {
                    var amount = cell.Quantity;
                    if (amount >= count)
                    {
                        cell.Remove(count);
                        Storage.Fire();
                        return true;
                    }

                    cell.Remove(amount);
                    count -= amount;
                }
            }

            Deselect();
            return true;
        }
    }
}
