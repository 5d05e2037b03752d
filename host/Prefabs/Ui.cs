using UnityEngine;
using UnityEngine.UI;

namespace Host.Prefabs
{
    /// <summary>
    /// The pieces that UI prefabs are made of, as the editor's GameObject/UI menu adds them.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// A root UI object marked as an asset (a prefab).
        /// </summary>
        public static GameObject Asset(string name)
        {
            GameObject go = PlayerLoop.Asset(new GameObject(name, typeof(RectTransform)));
            go.layer = Layers.UI;
            return go;
        }

        /// <summary>
        /// A UI object placed under a parent, before any component is added to it.
        /// </summary>
        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            go.layer = Layers.UI;
            return go;
        }

        public static GameObject Child(GameObject parent, string name, float x, float y)
        {
            GameObject go = Child(parent, name);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        public static Text Text(GameObject parent, string name, string text = "")
        {
            Text label = Child(parent, name).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Image(GameObject parent, string name, string sprite)
        {
            return Image(Child(parent, name), sprite);
        }

        public static Image Image(GameObject go, string sprite)
        {
            Image image = go.AddComponent<Image>();
            image.sprite = sprite == null ? null : Resources.Load<Sprite>(sprite);
            return image;
        }

        /// <summary>
        /// A button with its image.
        /// </summary>
        public static Button Button(GameObject parent, string name, string sprite)
        {
            GameObject go = Child(parent, name);
            Image(go, sprite);
            return go.AddComponent<Button>();
        }

        public static Slider Slider(GameObject parent, string name)
        {
            GameObject go = Child(parent, name);
            Image(go, "Slider");
            return go.AddComponent<Slider>();
        }
    }
}
