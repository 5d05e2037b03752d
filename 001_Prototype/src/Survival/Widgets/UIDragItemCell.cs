/*
 * One cell of an inventory grid. Set and Clear show its contents, and Select and Deselect show its
 * highlight. Listen ties it to an index, a storage and the callbacks that pointer events forward
 * to. A drag starts only on a filled, listening cell and carries its sprite on the shared drag
 * icon. After Unlisten, pointer events do nothing.
 */
using System;
using Containers;
using Other.UISupport;
using Survival.Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets
{
    /// <summary>
    /// One inventory cell: a click goes to onClick; a drag ends any other selection, selects the
    /// cell and carries its icon, and a drop on a cell goes to that cell's onDrag.
    /// </summary>
    public class UIDragItemCell : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _quantity;
        [SerializeField] private GameObject _selection;
        /// <summary>
        /// Used only by OnBeginDrag, to end a selection in any storage.
        /// </summary>
        [Inject] private SelectionManager _selectionManager;

        private int _index;
        private Action<int, IStorage> _onClick;
        private Action<int, IStorage> _onDrag;
        private UIDragItem _dragItem;
        private IStorage _storage;

        /// <summary>
        /// Null means the cell is empty, and then OnBeginDrag refuses to drag.
        /// </summary>
        private string _sprite;
        private bool _selected;

        public void Clear()
        {
            _sprite = null;
            _icon.gameObject.SetActive(false);
            _quantity.text = string.Empty;
            Deselect();
        }

        public void Set(string icon, string quantity)
        {
            _sprite = icon;
            _icon.SetSprite(icon);
            _icon.gameObject.SetActive(true);
            _quantity.text = quantity;
        }

        public void Select()
        {
            _selected = true;
            _selection.SetActive(true);
        }

        public void Deselect()
        {
            _selected = false;
            _selection.SetActive(false);
        }

        public void Listen(int index, Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem, IStorage storage)
        {
            _index = index;
            _onClick = onClick;
            _onDrag = onDrag;
            _dragItem = dragItem;
            _storage = storage;
        }

        public void Unlisten()
        {
            _onClick = null;
            _onDrag = null;
            // The index and storage are kept. The null callbacks alone stop the handlers.
            _dragItem = null;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            _onClick?.Invoke(_index, _storage);
        }

        /// <summary>
        /// Only a cell with something in it is dragged; a cell already selected stays selected.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (_onClick == null || _sprite == null)
            {
                return;
            }

            // A cell that is already selected gets no click, since a click on the selected cell
            // would consume it or end the selection.
            if (!_selected)
            {
                // With nothing selected, the click below selects this cell if the filters allow
                // it, instead of moving another selected cell here.
                _selectionManager.Deselect();
                _onClick(_index, _storage);
            }

            // The icon shows even when the filters refused the selection. A drop then finds
            // nothing selected and does nothing.
            _dragItem.Show(_sprite, eventData.position);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_dragItem != null)
            {
                _dragItem.Move(eventData.position);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (_dragItem != null)
            {
                _dragItem.Hide();
            }
        }

        public void OnDrop(PointerEventData eventData)
        {
            // This runs on the cell under the pointer, so the move targets this cell's index and
            // storage.
            _onDrag?.Invoke(_index, _storage);
        }
    }
}
