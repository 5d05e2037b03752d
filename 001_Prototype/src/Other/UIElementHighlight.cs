/*
 * Switches a group of UI pieces between a highlighted look and a default look. UIElementHighlight
 * holds the serialized array and forwards each call to every element in order. Each UIElement
 * either swaps its image's sprite or, when UseColor is set, tints the image and the text.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Other
{
    public class UIElementHighlight : MonoBehaviour
    {
        /// <summary>
        /// Filled in the inspector. An empty array makes both calls do nothing.
        /// </summary>
        [SerializeField] private UIElement[] Elements;

        public void SetHighlight()
        {
            foreach (UIElement element in Elements)
            {
                element.SetHighlight();
            }
        }

        public void SetDefault()
        {
            foreach (UIElement element in Elements)
            {
                element.SetDefault();
            }
        }
    }

    [Serializable]
    public class UIElement
    {
        public Image Sprite;
        public Text Text;

        public Sprite HighlightSprite;
        public Sprite DefaultSprite;

        public bool UseColor;

        public Color HighlightColor;

        public Color DefaultColor;

        public void SetHighlight()
        {
            // In sprite mode only the image changes, and Text and both colours are ignored. In
            // colour mode a missing Image or Text is skipped.
            if (!UseColor)
            {
                Sprite.sprite = HighlightSprite;
            }
            else
            {
                if (Sprite)
                {
                    Sprite.color = HighlightColor;
                }

                if (Text)
                {
                    Text.color = HighlightColor;
                }
            }
        }

        public void SetDefault()
        {
            if (!UseColor)
            {
                Sprite.sprite = DefaultSprite;
            }
            else
            {
                if (Sprite)
                {
                    Sprite.color = DefaultColor;
                }

                if (Text)
                {
                    Text.color = DefaultColor;
                }
            }
        }
    }
}
