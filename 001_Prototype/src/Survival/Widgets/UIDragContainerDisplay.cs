/*
 * Displays a storage's cells as a pool of draggable cell widgets. Initialize keeps the storage and
 * builds one cleared, active widget per slot, reusing inactive pooled widgets before instantiating
 * new ones. Refresh copies each storage cell's icon, quantity and selection into the widget at the
 * same index. Listen and Unlisten wire or remove click and drag callbacks on the whole pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Acme.Helpers;

using Containers;
using Containers.Controllers;
using Containers.Models;

using UnityEngine;

using Zenject;

namespace Survival.Widgets
{
    public class UIDragContainerDisplay : MonoBehaviour
    {
        [SerializeField] private UIDragItemCell _prefab;
        [Inject] private DiContainer _di;

        private IStorage _storage;

        /// <summary>
        /// Holds every widget ever created, active or not. Position i must match storage cell i for
        /// Refresh and Listen to work.
        /// </summary>
        public readonly List<UIDragItemCell> _cells = new List<UIDragItemCell>();

        private Transform _container;

        public void Initialize(IStorage storage)
        {
            _storage = storage;
            _container = transform;

            Build(storage.Length);
        }

        private void Build(int count)
        {
            // Deactivating everything first lets Get return widgets in list order. With 5 pooled
            // widgets and a count of 3, widgets 0–2 are reused and widgets 3–4 stay hidden.
            foreach (UIDragItemCell cell in _cells)
            {
                cell.Deactivate();
            }

            for (int i = 0; i < count; i++)
            {
                Debug.Log("[Container] Clear");
                UIDragItemCell cell = Get();
                cell.Clear();
                cell.Activate();
            }
        }

        private UIDragItemCell Get()
        {
            return _cells.FirstOrDefault(x => !x.gameObject.activeSelf) ?? Create();
        }

        private UIDragItemCell Create()
        {
            // New widgets are parented under this object and injected so that their own
            // dependencies resolve.
            UIDragItemCell cell = Instantiate(_prefab, _container, false);
            _di.InjectGameObject(cell.gameObject);
            _cells.Add(cell);
            return cell;
        }

        public void Refresh()
        {
            // Expects at least as many built widgets as the storage has cells. An empty storage
            // cell clears its widget and skips the selection update.
            for (int i = 0; i < _storage.Cells.Length; i++)
            {
                Cell cell = _storage.Cells[i];
                if (cell.Thing == null)
                {
                    _cells[i].Clear();
                    continue;
                }

                _cells[i].Set(cell.Thing.Icon, cell.Quantity.ToString());

                if (cell.Selected)
                {
                    _cells[i].Select();
                }
                else
                {
                    _cells[i].Deselect();
                }
            }
        }

        public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem)
        {
            for (int i = 0; i < _cells.Count; i++)
            {
                int index = i;
                _cells[index].Listen(index, onClick, onDrag, dragItem, _storage);
            }
        }

        public void Unlisten()
        {
            foreach (UIDragItemCell cell in _cells)
            {
                cell.Unlisten();
            }
        }
    }
}
