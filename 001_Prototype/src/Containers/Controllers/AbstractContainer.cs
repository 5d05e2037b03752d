/*
 * Base for containers built over an IStorage. Queries, clearing, deselection and change
 * subscriptions are forwarded to the storage, and subclasses add their own put and remove rules on
 * top.
 */
using System;
using System.Linq;
using Containers.Models;
using Things.Models;
using Zenject;

namespace Containers.Controllers
{
    public abstract class AbstractContainer
    {
        public readonly IStorage Storage;
        protected readonly Items _database;

        [Inject]
        protected AbstractContainer(IStorage storage, Items database)
        {
            Storage = storage;
            _database = database;
        }

        public Cell Selected() => Storage.Selected;
        /// <summary>
        /// The None kind is never reported as contained.
        /// </summary>
        public bool Contains(ThingType value) => value.Is(Item.None) is false && Storage.Cells.Any(t => t.Contains(value));
        /// <summary>
        /// Null, an empty string and the literal text null all count as absent.
        /// </summary>
        public bool Contains(string value) => string.IsNullOrEmpty(value) is false && value != "null" && Storage.Cells.Any(t => t.Contains(value));
        public void Clear() => Storage.Clear();

        /// <summary>
        /// Returns the index of the first empty cell, or -1 when every cell is occupied. i starts
        /// at -1, so the first increment yields index 0.
        /// </summary>
        public int Empty()
        {
            var i = -1;

            foreach (var cell in Storage.Cells)
            {
                i++;
                if (cell.IsEmpty())
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Clears only the first selected cell and fires no change.
        /// </summary>
        public void Deselect()
        {
            var selected = Storage.Selected;
            if (selected != null)
                selected.Selected = false;
        }

        public void Listen(Action callback) => Storage.Listen(callback);
        public void Unlisten(Action callback) => Storage.Unlisten(callback);
    }
}
