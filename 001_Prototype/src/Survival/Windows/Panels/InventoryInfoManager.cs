/*
 * Manages the player-info backpack panel, which shows the equipment storage and the player's
 * health, hunger and thirst. Listen registers the equipment storage with the shared
 * SelectionManager and installs selection and put filters. Unlisten removes them. Clicks and drags
 * on the panel are forwarded to the SelectionManager as equipment actions, and each selection
 * change redraws the stats and cells.
 */
using Acme.Gui;

using Containers;
using Containers.Controllers;
using Containers.Models;

using Survival.Controllers;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Widgets;

using UnityEngine;

using Zenject;

namespace Survival.Windows.Panels
{
    public class InventoryInfoManager : IBackpack, IPanel
    {
        public string Uid { get { return "InventoryInfo"; } }

        private readonly UIInventoryInfoPanel _view;
        private readonly PlayerStatus _status;
        private readonly SelectionManager _selectionManager;
        private readonly UIDragItem _dragItem;
        private readonly IStorage _equipment;
        private readonly IStorage _backpack;
        private readonly IStorage _belt;

        [Inject]
        public InventoryInfoManager(UIInventoryInfoPanel view, PlayerStatus status, SelectionManager selectionManager, UIDragItem dragItem, [Inject(Id = "equipment")] IStorage equipment, [Inject(Id = "backpack")] IStorage backpack)
        {
            _view = view;
            _status = status;
            _selectionManager = selectionManager;
            _dragItem = dragItem;
            _equipment = equipment;
            _backpack = backpack;

            _view.SetEquipment(_equipment);
        }

        /// <summary>
        /// For equipment cells, an empty slot cannot be selected. A null container or any other
        /// storage always passes.
        /// </summary>
        private bool Filter(Cell cell, int index, CellContainer container)
        {
            if (container != null && container.Storage == _equipment)
            {
                if (cell == null || cell.Thing == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For equipment cells, only an empty slot accepts an item, so equipping never overwrites.
        /// Backpack, other storages and a null container always accept.
        /// </summary>
        private bool PutFilter(Cell cell, int index, CellContainer container)
        {
            if (container != null)
            {
                if (container.Storage == _equipment)
                {
                    if (cell == null || cell.Thing == null)
                    {
                        return true;
                    }

                    return false;
                }

                if (container.Storage == _backpack)
                {
                    return true;
                }
            }

            return true;
        }

        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public void Detach()
        {
            _view.Detach();
        }

        public void Listen()
        {
            _selectionManager.Listen(Refresh);
            _selectionManager.Register(_equipment);
            _selectionManager.PutFilter(PutFilter);
            _selectionManager.Filter(Filter);
            _view.Listen(OnInventory, OnInventoryDrag, _dragItem);
        }

        public void Unlisten()
        {
            _selectionManager.Unlisten(Refresh);
            _selectionManager.Unregister(_equipment);
            _selectionManager.Unfilter(Filter);
            _selectionManager.PutUnfilter(PutFilter);
            _view.Unlisten();
        }

        /// <summary>
        /// The storage argument is ignored, and the index is always treated as an equipment index.
        /// </summary>
        private void OnInventory(int index, IStorage storage)
        {
            _selectionManager.OnClick(index, _equipment);
        }

        private void OnInventoryDrag(int index, IStorage storage)
        {
            _selectionManager.OnDrag(index, _equipment);
        }

        private void Refresh()
        {
            // Hunger and thirst become whole percentages by truncation, so 0.456 gives 45. Health
            // is passed as the raw normalized value next to a fixed 100.
            _view.Set("Player", 1, _status.Health.Normalized(), 100, (int)(_status.Hunger.Normalized() * 100f), (int)(_status.Thirst.Normalized() * 100f));
            _view.Refresh();
        }
    }
}
