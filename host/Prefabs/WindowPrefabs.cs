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
            GameObject root = Ui.Asset("_backpackView");
            Ui.Image(root, "WindowBackground");
            UIBackpackView view = root.AddComponent<UIBackpackView>();
            Serialized.Set(view, "_close", Buttons.Simple(root, "_close", "Close"));
            Serialized.Set(view, "_main", Ui.Child(root, "_main").transform);
            Serialized.Set(view, "_secondary", Ui.Child(root, "_secondary").transform);
            return view;
        }

        public static UICraftingView Crafting()
        {
            GameObject root = Ui.Asset("_craftingView");
            Ui.Image(root, "WindowBackground");
            UICraftingView view = root.AddComponent<UICraftingView>();
            Serialized.Set(view, "_close", Buttons.Simple(root, "_close", "Close"));
            Serialized.Set(view, "_main", Ui.Child(root, "_main").transform);
            Serialized.Set(view, "_secondary", Ui.Child(root, "_secondary").transform);
            return view;
        }
    }
}
