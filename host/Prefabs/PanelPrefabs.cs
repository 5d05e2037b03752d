/*
 * Builds the panel prefabs in code. Each method makes a root through Ui.Asset, adds the panel
 * component, creates the children it needs and wires them into that component's fields with
 * Serialized.Set. Cell and DragItem are pieces used by others: the one cell that Assets makes is
 * passed to both inventory grids. Children that matter only once filled, such as icons, the
 * selection frame, resource places and the message, start inactive.
 */
using Survival.Views;
using Survival.Views.Panels;
using Survival.Widgets;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Prefabs
{
    /// <summary>
    /// The panels that windows show, and the inventory cells and drag icon they use.
    /// </summary>
    public static class PanelPrefabs
    {
        /// <summary>
        /// Resource places of the craft-info panel: ingredients and a tool.
        /// </summary>
        public const int Resources = 4;

        /// <summary>
        /// One inventory cell: its icon, count and selection frame.
        /// </summary>
        public static UIDragItemCell Cell()
        {
            GameObject root = Ui.Asset("_prefab");
            Ui.Image(root, "Cell");
            UIDragItemCell cell = root.AddComponent<UIDragItemCell>();

            // No sprite is given, and the icon stays hidden until an item fills the cell.
            Image icon = Ui.Image(root, "_icon", null);
            icon.gameObject.SetActive(false);
            Text quantity = Ui.Text(root, "_quantity");
            Image selection = Ui.Image(root, "_selection", "Selection");
            selection.gameObject.SetActive(false);

            Serialized.Set(cell, "_icon", icon);
            Serialized.Set(cell, "_quantity", quantity);
            // The selection is stored as its GameObject rather than as the Image.
            Serialized.Set(cell, "_selection", selection.gameObject);
            return cell;
        }

        /// <summary>
        /// The icon that follows a dragged cell; hidden until a drag begins.
        /// </summary>
        public static UIDragItem DragItem()
        {
            GameObject root = Ui.Asset("_dragItem");
            UIDragItem item = root.AddComponent<UIDragItem>();
            Image icon = Ui.Image(root, "_icon", null);
            icon.gameObject.SetActive(false);
            Serialized.Set(item, "_icon", icon);
            return item;
        }

        public static UIInventoryPanel Inventory(UIDragItemCell cell)
        {
            GameObject root = Ui.Asset("_inventoryPanel");
            UIInventoryPanel panel = root.AddComponent<UIInventoryPanel>();
            // The grid gets the shared cell as its prefab, as does the info panel's grid below.
            Serialized.Set(panel, "_items", Cells(root, cell));
            return panel;
        }

        public static UIInventoryInfoPanel InventoryInfo(UIDragItemCell cell)
        {
            GameObject root = Ui.Asset("_infoPanel");
            UIInventoryInfoPanel panel = root.AddComponent<UIInventoryInfoPanel>();
            Serialized.Set(panel, "_playerName", Ui.Text(root, "_playerName"));
            Serialized.Set(panel, "_level", Ui.Text(root, "_level"));
            Image health = Ui.Image(root, "_health", "HealthBar");
            Serialized.Set(panel, "_health", health);
            Serialized.Set(panel, "_healthAmount", Ui.Text(root, "_healthAmount"));
            Serialized.Set(panel, "_bleed", Ui.Text(root, "_bleed"));
            Serialized.Set(panel, "_hunger", Ui.Text(root, "_hunger"));
            Serialized.Set(panel, "_thirst", Ui.Text(root, "_thirst"));
            Serialized.Set(panel, "_items", Cells(root, cell));
            return panel;
        }

        /// <summary>
        /// The grid of cells, made from the cell prefab.
        /// </summary>
        private static UIDragContainerDisplay Cells(GameObject root, UIDragItemCell cell)
        {
            // The "_items" child holds the grid, and the cell passed in is handed over as is, not
            // copied, so both grids use the same prefab object.
            UIDragContainerDisplay display = Ui.Child(root, "_items").AddComponent<UIDragContainerDisplay>();
            Serialized.Set(display, "_prefab", cell);
            return display;
        }

        /// <summary>
        /// The recipe list, with its (hidden) recipe button that each recipe copies.
        /// </summary>
        public static UIRecipesPanel Recipes()
        {
            GameObject root = Ui.Asset("_recipes");
            UIRecipesPanel panel = root.AddComponent<UIRecipesPanel>();
            UISimpleButton recipe = Buttons.Simple(root, "_recipe", "Recipe");
            // The template stays inactive, so only its copies appear in the list.
            recipe.gameObject.SetActive(false);
            Serialized.Set(panel, "_recipe", recipe);
            return panel;
        }

        /// <summary>
        /// Empty until a recipe is picked: no resources and no message shown.
        /// </summary>
        public static UICraftInfoPanel CraftInfo()
        {
            GameObject root = Ui.Asset("_craftInfo");
            UICraftInfoPanel panel = root.AddComponent<UICraftInfoPanel>();
            Serialized.Set(panel, "_name", Ui.Text(root, "_name"));
            Serialized.Set(panel, "_description", Ui.Text(root, "_description"));
            Serialized.Set(panel, "_icon", Ui.Image(root, "_icon", null));

            // Resources is 4, so the panel has four resource places.
            UICraftResource[] resources = new UICraftResource[Resources];
            for (int i = 0; i < resources.Length; i++)
            {
                // Each pass makes a new child with the same name, so the four places differ only
                // in their order under the root.
                GameObject place = Ui.Child(root, "_resources");
                resources[i] = place.AddComponent<UICraftResource>();
                Serialized.Set(resources[i], "_icon", Ui.Image(place, "_icon", null));
                Serialized.Set(resources[i], "_label", Ui.Text(place, "_label"));
                // Each place starts inactive and stays hidden until a recipe fills it.
                place.SetActive(false);
            }

            Serialized.Set(panel, "_resources", resources);

            // The craft button is active from the start; only the message starts hidden.
            Button craft = Ui.Button(root, "_craft", "Craft");
            Serialized.Set(panel, "_craft", craft);
            Text message = Ui.Text(root, "_message");
            message.gameObject.SetActive(false);
            Serialized.Set(panel, "_message", message);
            return panel;
        }
    }
}
