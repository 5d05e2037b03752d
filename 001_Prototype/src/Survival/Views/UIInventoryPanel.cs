using System;
using Acme.Gui;
using Containers;
using Survival.Widgets;
using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// The backpack's cells as a panel of the backpack window.
    /// </summary>
    public class UIInventoryPanel : AbstractPanel
    {
        [SerializeField]
        private UIDragContainerDisplay _items;

        /// <summary>
        /// Builds one cell per storage cell; call it before Listen.
        /// </summary>
        public void SetStorage(IStorage storage)
        {
            _items.Initialize(storage);
        }

        public void Listen(Action<int, IStorage> onCell, Action<int, IStorage> onDrag, UIDragItem dragItem)
        {
            _items.Listen(onCell, onDrag, dragItem);
        }

        public override void Unlisten()
        {
            _items.Unlisten();
        }

        public void Refresh()
        {
            _items.Refresh();
        }
    }
}
