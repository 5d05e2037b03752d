using Acme.Gui;
using Survival.Views;
using UnityEngine;

namespace Host.Prefabs
{
    /// <summary>
    /// The backpack and crafting windows: a close button and the places of their two panels.
    /// </summary>
    public static class WindowPrefabs
    {
        public static UIBackpackView Backpack()
        {
            return Window<UIBackpackView>("_backpackView");
        }

        public static UICraftingView Crafting()
        {
            return Window<UICraftingView>("_craftingView");
        }

        /// <summary>
        /// T must have _close, _main and _secondary on itself or a base class, or Serialized.Set
        /// throws.
        /// </summary>
        private static T Window<T>(string name) where T : AbstractWindowPrefab
        {
            GameObject root = Ui.Asset(name);
            Ui.Image(root, "WindowBackground");
            T view = root.AddComponent<T>();
            Serialized.Set(view, "_close", Buttons.Simple(root, "_close", "Close"));
            // _main and _secondary are empty children; only their transforms are stored.
            Serialized.Set(view, "_main", Ui.Child(root, "_main").transform);
            Serialized.Set(view, "_secondary", Ui.Child(root, "_secondary").transform);
            return view;
        }
    }
}
