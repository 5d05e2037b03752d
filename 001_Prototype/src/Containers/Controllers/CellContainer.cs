/*
 * Edits single cells of a storage by index: putting, removing, swapping, merging stacks and
 * toggling selection. Each method first checks the index against Storage.Length. Each successful
 * change calls Storage.Fire so that listeners can refresh. Stack limits come from the item
 * database entry for the kind.
 */
using Containers.Models;
using UnityEngine;
using Zenject;

namespace Containers.Controllers
{
    public class CellContainer : AbstractContainer
    {
        [Inject]
        public CellContainer(IStorage storage, Things.Models.Items database) : base(storage, database)
        {
        }

        /// <summary>
        /// A stackable kind goes into an empty cell, or a cell of the same kind, only if the total
        /// stays within StackSize. With StackSize 10 and 7 held, putting 3 succeeds and putting 4
        /// fails. A non-stackable kind needs an empty cell and a count of exactly 1.
        /// </summary>
        public bool Put(int index, Things.Models.ThingType thing, int count = 1)
        {
            if (Check(index) is false || thing == Things.Models.Item.None || count < 1)
                return false;

            var cell = Storage.Cells[index];
            if (cell.IsEmpty() || cell.Thing.Is(thing))
            {
                var settings = _database.Get(thing);
                if (settings.Stackable)
                {
                    if (cell.Quantity + count <= settings.StackSize)
                    {
                        cell.Put(settings, count);
                        Storage.Fire();
                        return true;
                    }
                }
                else
                {
                    if (cell.IsEmpty() && count == 1)
                    {
                        cell.Put(settings, count);
                        Storage.Fire();
                        return true;
                    }
                }
            }

            return false;
        }

        public bool Remove(int index, Things.Models.ThingType thing, int count = 1)
        {
            if (Check(index) is false || thing == Things.Models.Item.None || count < 1)
                return false;

            var cell = Storage.Cells[index];
            // An empty cell, a cell of another kind or one holding fewer than count is left alone.
            if (cell.IsEmpty() || cell.Thing.Is(thing) is false || cell.Quantity < count)
                return false;

            cell.Remove(count);
            Storage.Fire();
            return true;
        }

        public bool Swap(int a, Cell other)
        {
            if (Check(a) is false)
                return false;

            // Swapping a cell with itself is refused; other may belong to any storage.
            if (Storage.Cells[a] == other)
                return false;

            Storage.Cells[a].Swap(other);
            Storage.Fire();
            return true;
        }

        /// <summary>
        /// A stackable pair of the same kind is merged into the indexed cell instead of being
        /// swapped. With StackSize 10, a cell holding 7 and other holding 5, the sum 12 overflows,
        /// so min(10 - 7, 5) = 3 moves across and leaves 10 and 2.
        /// </summary>
        public bool SwapOrCombine(int a, Cell other)
        {
            if (Check(a) is false)
                return false;

            var cell = Storage.Cells[a];
            if (cell == other)
                return false;

            if (cell.Thing != null && other.Thing != null && other.Thing.Stackable && other.Thing.Is(cell.Thing.Uid))
            {
                if (other.Quantity + cell.Quantity <= cell.Thing.StackSize)
                {
                    cell.Add(other.Quantity);
                    other.Reset();
                }
                else
                {
                    var minimum = Mathf.Min(other.Thing.StackSize - cell.Quantity, other.Quantity);
                    if (minimum > 0)
                    {
                        cell.Add(minimum);
                        other.Remove(minimum);
                    }
                }
            
                Storage.Fire();
                return true;
            }

            Storage.Cells[a].Swap(other);
            Storage.Fire();
            return true;
        }

        /// <summary>
        /// Selection is not exclusive here, so cells that are already selected keep their flag.
        /// </summary>
        public void Select(int index)
        {
            if (Check(index))
            {
                Storage.Cells[index].Selected = true;
                Storage.Fire();
            }
        }

        public void Deselect(int index)
        {
            if (Check(index))
            {
                Storage.Cells[index].Selected = false;
                Storage.Fire();
            }
        }

        /// <summary>
        /// Valid indexes run from 0 to Length - 1.
        /// </summary>
        private bool Check(int index) => index > -1 && index < Storage.Length;
    }
}
