/*
 * Represents one inventory slot: an item, its quantity and a selection flag. A null item means the
 * slot is empty. Remove and Reset empty the slot by clearing the item and zeroing the quantity
 * together.
 */
using System;
using UnityEngine;

namespace Containers.Models
{
    [Serializable]
    public class Cell
    {
        [SerializeField] private Things.Models.Item _thing;
        [SerializeField] private int _quantity;

        public bool Selected;

        public Things.Models.Item Thing => _thing;

        public int Quantity => _quantity;

        /// <summary>
        /// Adds to any existing quantity instead of replacing it; Set overwrites both fields.
        /// </summary>
        public void Put(Things.Models.Item item, int count = 1)
        {
            _thing = item;
            Add(count);
        }

        public void Set(Things.Models.Item item, int count = 1)
        {
            _thing = item;
            _quantity = count;
        }

        public bool Contains(Things.Models.ThingType thing) => _thing != null && _thing.Uid == thing;
        public bool Contains(string thing) => _thing != null && _thing.Uid.Uid == thing;
        public bool IsEmpty() => _thing == null;

        public void Add(int count = 1)
        {
            if (count < 1)
                throw new Exception("Count can't be smaller than 1");
            _quantity += count;
        }

        /// <summary>
        /// Clamps the result to the item's StackSize: with StackSize 10 and 8 held, SafeAdd(5)
        /// leaves 10.
        /// </summary>
        public void SafeAdd(int count)
        {
            if (count < 1)
                throw new Exception("Count can't be smaller than 1");

            var safe = Quantity + count;
            if (safe > _thing.StackSize)
            {
                _quantity = _thing.StackSize;
                return;
            }
            
            _quantity = safe;
        }

        public void Remove(int count)
        {
            // The sign of count is dropped, so Remove(-2) takes 2.
            count = Mathf.Abs(count);
            // Asking for more than the cell holds throws and leaves the cell as it was. Reaching
            // exactly zero empties the cell.
            if (count > _quantity)
                throw new Exception($"Not enough of items{Quantity}/{count}");
            _quantity -= count;
            if(_quantity == 0)
                Reset();
        }

        public void Reset()
        {
            _thing = null;
            _quantity = 0;
            Selected = false;
        }

        public void CopyFrom(Cell other)
        {
            _thing = other._thing;
            _quantity = other._quantity;
            Selected = other.Selected;
        }

        /// <summary>
        /// Exchanges only the contents, and clears the selection on both cells.
        /// </summary>
        public void Swap(Cell other)
        {
            var thing = other._thing;
            var quantity = other._quantity;

            other._thing = _thing;
            other._quantity = _quantity;
            _thing = thing;
            _quantity = quantity;
            Selected = false;
            other.Selected = false;
        }
    }
}
