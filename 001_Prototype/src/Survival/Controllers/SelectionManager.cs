using System;
using System.Collections.Generic;
using System.Linq;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Survival.Windows;

namespace Survival.Controllers
{
    /// <summary>
    /// One selection over the registered storages: a click selects a cell, a click or a drop on
    /// another cell moves the selected one there (a drag selects the dragged cell first), a click on the selected cell consumes it when it
    /// can be consumed; each ends the selection.
    /// Filters get the cell, its index and the container of its storage.
    /// </summary>
    public class SelectionManager
    {
        private readonly ContainersFactory _factory;
        private readonly Consumator _consumator;

        private readonly List<CellContainer> _containers = new List<CellContainer>();
        private readonly List<Action> _listeners = new List<Action>();
        private readonly List<Func<Cell, int, CellContainer, bool>> _filters = new List<Func<Cell, int, CellContainer, bool>>();
        private readonly List<Func<Cell, int, CellContainer, bool>> _putFilters = new List<Func<Cell, int, CellContainer, bool>>();

        public SelectionManager(ContainersFactory factory, Consumator consumator)
        {
            _factory = factory;
            _consumator = consumator;
        }

        public void Listen(Action listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        public void Unlisten(Action listener)
        {
            _listeners.Remove(listener);
        }

        public void Register(IStorage storage)
        {
            if (Find(storage) == null)
            {
                _containers.Add(_factory.Cell(storage));
            }
            Fire();
        }

        /// <summary>
        /// A cell selected in the storage is deselected.
        /// </summary>
        public void Unregister(IStorage storage)
        {
            CellContainer container = Find(storage);
            if (container != null)
            {
                container.Deselect();
                _containers.Remove(container);
            }
        }

        /// <summary>
        /// A cell is selected only when every filter lets it.
        /// </summary>
        public void Filter(Func<Cell, int, CellContainer, bool> filter)
        {
            _filters.Add(filter);
        }

        public void Unfilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _filters.Remove(filter);
        }

        /// <summary>
        /// The selected cell is moved onto a cell only when every put filter lets it.
        /// </summary>
        public void PutFilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _putFilters.Add(filter);
        }

        public void PutUnfilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _putFilters.Remove(filter);
        }

        public void OnClick(int index, IStorage storage)
        {
            CellContainer container = Find(storage);
            if (container == null)
            {
                return;
            }

            Cell cell = storage.Cells[index];
            Cell selected = Selected();
            if (selected == null)
            {
                if (cell.IsEmpty() || !_filters.All(f => f(cell, index, container)))
                {
                    return;
                }

                container.Select(index);
            }
            else if (selected == cell)
            {
                if (_consumator.Consumable(cell.Thing))
                {
                    _consumator.Consume(cell);
                }

                cell.Selected = false;
            }
            else
            {
                Move(index, container, selected);
            }

            Fire();
        }

        /// <summary>
        /// A drop on a cell other than the selected one moves the selected one there.
        /// </summary>
        public void OnDrag(int index, IStorage storage)
        {
            CellContainer container = Find(storage);
            Cell selected = Selected();
            if (container == null || selected == null || selected == storage.Cells[index])
            {
                return;
            }

            Move(index, container, selected);
            Fire();
        }

        private void Move(int index, CellContainer container, Cell selected)
        {
            Cell cell = container.Storage.Cells[index];
            if (_putFilters.All(f => f(cell, index, container)))
            {
                container.SwapOrCombine(index, selected);
            }

            selected.Selected = false;
        }

        /// <summary>
        /// Ends the selection, in whichever storage it is.
        /// </summary>
        public void Deselect()
        {
            foreach (CellContainer container in _containers)
            {
                container.Deselect();
            }
        }

        private Cell Selected() => _containers.Select(x => x.Selected()).FirstOrDefault(x => x != null);

        private CellContainer Find(IStorage storage) => _containers.FirstOrDefault(x => x.Storage == storage);

        private void Fire()
        {
            foreach (Action listener in _listeners.ToArray())
            {
                listener();
            }
        }
    }
}
