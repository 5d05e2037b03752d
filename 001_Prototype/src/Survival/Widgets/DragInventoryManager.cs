/*
 * Joins the backpack storage, the inventory panel and the shared SelectionManager. At construction
 * the panel gets the storage. Listen registers the storage and sends cell clicks and drops to the
 * manager, and each change the manager fires refreshes the panel. Unlisten undoes all three.
 */
using Acme.Gui;
using Containers;
using Survival.Controllers;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace Survival.Widgets
{
    /// <summary>
    /// The backpack's cells, the main panel of the backpack window. Clicks and drops go to the
    /// SelectionManager.
    /// </summary>
    public class DragInventoryManager : IBackpack, IPanel
    {
        public string Uid { get { return "DragInventory"; } }

        private readonly UIInventoryPanel _view;
        private readonly SelectionManager _selectionManager;
        private readonly UIDragItem _dragItem;
        private readonly IStorage _backpack;

        /// <summary>
        /// Zenject supplies the storage bound under the id backpack.
        /// </summary>
        [Inject]
        public DragInventoryManager(UIInventoryPanel view, SelectionManager selectionManager, UIDragItem dragItem, [Inject(Id = "backpack")] IStorage backpack)
        {
            _view = view;
            _selectionManager = selectionManager;
            _dragItem = dragItem;
            _backpack = backpack;

            // The cells are built here, before any Listen, as SetStorage requires.
            _view.SetStorage(_backpack);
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
            // The listener is added before Register, so the Fire at the end of Register already
            // refreshes the view.
            _selectionManager.Listen(Refresh);
            _selectionManager.Register(_backpack);
            _view.Listen(_selectionManager.OnClick, _selectionManager.OnDrag, _dragItem);
        }

        public void Unlisten()
        {
            _selectionManager.Unlisten(Refresh);
            _selectionManager.Unregister(_backpack);
            _view.Unlisten();
        }

        private void Refresh()
        {
            _view.Refresh();
        }
    }
}
