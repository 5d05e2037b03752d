using Other.UISupport;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// The icon that follows the pointer while an inventory cell is dragged.
    /// </summary>
    public class UIDragItem : MonoBehaviour
    {
        [SerializeField] private Image _icon;

        public void Show(string sprite, Vector2 position)
        {
            _icon.SetSprite(sprite);
            _icon.gameObject.SetActive(true);
            Move(position);
        }

        public void Move(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, 0f);
        }

        public void Hide()
        {
            _icon.gameObject.SetActive(false);
        }
    }
}
