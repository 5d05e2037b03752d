using UnityEngine;
using UnityEngine.UI;

namespace Other.UISupport
{
    public static class ImageHelpers
    {
        /// <summary>
        /// Shows the sprite of that name from Resources.
        /// </summary>
        public static void SetSprite(this Image image, string sprite)
        {
            image.sprite = Resources.Load<Sprite>(sprite);
        }
    }
}
