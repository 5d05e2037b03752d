/*
 * Shows one crafting requirement as an icon with an owned/required count. When the player has too
 * few, it dims the icon and marks the owned number.
 */
using Acme.Helpers;
using Other.UISupport;

using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.Craft
{
    public class UICraftResource : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _label;

        public void Deactivate()
        {
            gameObject.Deactivate();
        }

        public void Set(string sprite, int require, int total)
        {
            gameObject.Activate();
            _icon.SetSprite(sprite);
            // Having exactly enough counts as enough: require 3 and total 3 gives a plain "3/3".
            // Require 3 and total 1 gives a 70% alpha icon and "1" wrapped in a rich-text colour
            // tag, followed by "/3".
            if (require > total)
            {
                _icon.color = new Color(1f, 1f, 1f, 0.7f);
                _label.text = "<color=#ff0000ff>" + total + "</color>" + "/" + require;
            }
            else
            {
                _icon.color = Color.white;
                _label.text = total + "/" + require;
            }
        }

        public void ShowEmpty()
        {
            // The object stays active, but the icon becomes fully transparent and the label is
            // blanked.
            _icon.color = new Color(1f, 1f, 1f, 0f);
            _label.text = string.Empty;
        }
    }
}
