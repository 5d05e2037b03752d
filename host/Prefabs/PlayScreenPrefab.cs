using Acme.Joys.Ui;
using Prototype;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Prefabs
{
    /// <summary>
    /// The play screen: action buttons, the activity icon and the move stick.
    /// </summary>
    public static class PlayScreenPrefab
    {
        public static PlayScreenView Build()
        {
            GameObject root = Ui.Asset("_playScreen");
            PlayScreenView view = root.AddComponent<PlayScreenView>();

            Serialized.Set(view, "_action", Ui.Button(root, "_action", "Action"));
            // A null sprite skips Resources.Load, so the icon starts with no sprite.
            Serialized.Set(view, "_icon", Ui.Image(root, "_icon", null));
            Serialized.Set(view, "_attack", Ui.Button(root, "_attack", "Attack"));
            Serialized.Set(view, "_swap", Ui.Button(root, "_swap", "Swap"));
            Serialized.Set(view, "_inventory", Ui.Button(root, "_inventory", "Inventory"));
            Serialized.Set(view, "_craft", Ui.Button(root, "_craft", "Craft"));
            Serialized.Set(view, "_pause", Ui.Button(root, "_pause", "Pause"));
            Serialized.Set(view, "_stick", Stick(root));

            return view;
        }

        /// <summary>
        /// The touch area with the stick's base (hidden until touched) and its knob.
        /// </summary>
        private static Stick Stick(GameObject root)
        {
            GameObject area = Ui.Child(root, "_stick");
            Ui.Image(area, "StickArea");
            Stick stick = area.AddComponent<Stick>();

            GameObject touch = Ui.Child(area, "_touchObject");
            Ui.Image(touch, "StickBase");
            CanvasGroup group = touch.AddComponent<CanvasGroup>();
            // Fully transparent at first, so the stick's base stays hidden until something raises
            // this alpha.
            group.alpha = 0f;

            // The knob is named "_stick" like the area, one level deeper, under the touch object.
            Image knob = Ui.Image(touch, "_stick", "StickKnob");

            // Stick's "_touchObject" takes the CanvasGroup, not the GameObject.
            Serialized.Set(stick, "_touchObject", group);
            Serialized.Set(stick, "_stick", knob.transform);
            return stick;
        }
    }
}
