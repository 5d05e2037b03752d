/*
 * Joins several storages into one and exposes their cells as a single flat array, while each cell
 * stays owned by its own storage. Find, Selected, Length and Clear go to the children in add
 * order. Listen, Unlisten and Fire are forwarded to every child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Things.Models;

namespace Containers.Models
{
    public class SuperStorage : IStorage
    {
        private readonly List<IStorage> _containers = new List<IStorage>();
        private readonly List<Action> _listeners = new List<Action>();

        public SuperStorage(string uid)
        {
            Uid = uid;
        }

        public string Uid { get; private set; }
        public Cell[] Cells { get; private set; }
        /// <summary>
        /// Takes the first child that has a selection and returns that child's first selected cell.
        /// </summary>
        public Cell Selected => _containers.Where(container => container.Selected != null).Select(container => container.Selected).FirstOrDefault();
        public int Length => _containers.Sum(container => container.Length);

        /// <summary>
        /// Each add rebuilds Cells as a concatenation in add order: children of 4 and 6 cells give
        /// 10, with indexes 4 to 9 belonging to the second child. With a single child, Cells is
        /// that child's own array. Adding a SuperStorage, or this storage itself, throws.
        /// </summary>
        public void Add(IStorage storage)
        {
            if (storage != this)
            {
                if (storage is SuperStorage)
                    throw new Exception("Do not put any SuperContainer into SuperContainers!");
                _containers.Add(storage);
                if (Cells == null)
                    Cells = _containers[0].Cells;
                else
                {
                    Cells = new Cell[Length];
                    var offset = 0;
                    foreach (var container in _containers)
                    {
                        foreach (var cell in container.Cells)
                        {
                            Cells[offset] = cell;
                            offset++;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Circular dependency.");
            }
        }

        public Cell Find(ThingType kind)
        {
            return _containers.Select(container => container.Find(kind)).FirstOrDefault(cell => cell != null);
        }

        public ThingType[] GetThingTypes()
        {
            var list = new List<ThingType>();
            foreach (var container in _containers)
            {
                // Cells with no item are skipped.
                var types = container.Cells.Where(cell => cell.Thing != null && cell.Thing.Uid.Uid != "None").Select(cell => cell.Thing.Uid);
                list.AddRange(types);
            }

            return list.ToArray();
        }

        public void Clear()
        {
            foreach (var container in _containers)
            {
                container.Clear();
            }
        }

        /// <summary>
        /// Reaches only the children present when it is called, so a child added later does not get
        /// the callback.
        /// </summary>
        public void Listen(Action callback)
        {
            foreach (IStorage container in _containers)
            {
                container.Listen(callback);
            }
        }


        public void Unlisten(Action callback)
        {
            foreach (IStorage container in _containers)
            {
                container.Unlisten(callback);
            }
        }

        /// <summary>
        /// Each child fires its own listeners, so a callback registered through Listen runs once
        /// per child: twice with two children.
        /// </summary>
        public void Fire()
        {
            foreach (IStorage container in _containers)
            {
                container.Fire();
            }
        }
    }
}
