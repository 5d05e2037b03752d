/*
 * Builds, in the constructor and in a fixed order, every asset the host hands to the scene. Items
 * and icons are first filled from JSON in the data folder. Next come the pickables, the crate, and
 * the props made from the pickables, then the zombie view, and last the UI prefabs, which take the
 * loaded Items and Icons. Load is the one reader of data files and resolves names against the
 * folder given at construction.
 */
using System.IO;
using Host.Prefabs;
using Prototype;
using Prototype.Activities;
using Prototype.RandomLocations;
using Survival.Widgets;
using Things.Models;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The project's assets: the data assets loaded from the data files and the prefabs, made
    /// once and kept across scene loads.
    /// </summary>
    public class Assets
    {
        private readonly string _folder;

        public readonly Items Items;
        public readonly ActivityIcons Icons;
        public readonly GameUiPrefabs UiPrefabs;
        public readonly ZombieView Zombie;

        /// <summary>
        /// The list of props that the location scatters.
        /// </summary>
        public readonly Props Props;

        /// <summary>
        /// A crate of supplies: the pickable that lies in front of the man at the start.
        /// </summary>
        public readonly PickableComponent Crate;

        public Assets(string folder)
        {
            // Set first because every Load below combines its file name with it.
            _folder = folder;

            Items = ScriptableObject.CreateInstance<Items>();
            Items.name = "Items";
            Load("Items.json", Items);

            Icons = ScriptableObject.CreateInstance<ActivityIcons>();
            Icons.name = "ActivityIcons";
            Load("ActivityIcons.json", Icons);

            // The four kinds the location scatters, each built from a name and item pairs such as
            // ("Berry", 3); the crate below is kept out of this array, so it is never one of the
            // props.
            PickableComponent[] pickables =
            {
                WorldPrefabs.Pickable("Wood", ("Wood", 2)),
                WorldPrefabs.Pickable("Stone", ("Stone", 1)),
                WorldPrefabs.Pickable("Bush", ("Berry", 3)),
                WorldPrefabs.Pickable("Bottle", ("Water", 1)),
            };
            Crate = WorldPrefabs.Pickable("Crate", ("Wood", 3), ("Stone", 1), ("Berry", 2), ("Water", 1));

            Props = ScriptableObject.CreateInstance<Props>();
            Props.name = "Props";
            // One prop per pickable, in the same order; each prop's Uid is its pickable's object
            // name, so renaming a pickable changes that Uid too.
            Props.List = new Prop[pickables.Length];
            for (int i = 0; i < pickables.Length; i++)
            {
                Props.List[i] = new Prop { Uid = pickables[i].name, Prefabs = new[] { pickables[i].gameObject } };
            }

            Zombie = WorldPrefabs.Zombie();

            // Built last because BuildUiPrefabs passes on Items and Icons, which must already be
            // loaded by then.
            UiPrefabs = BuildUiPrefabs();
        }

        /// <summary>
        /// Fills an asset or a component from a data file, as Unity deserializes an asset.
        /// </summary>
        public void Load(string file, object target)
        {
            // FromJsonOverwrite writes only the fields the file names onto the existing object and
            // keeps the rest; a missing file throws from File.ReadAllText.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(_folder, file)), target);
        }

        private GameUiPrefabs BuildUiPrefabs()
        {
            GameUiPrefabs prefabs = ScriptableObject.CreateInstance<GameUiPrefabs>();
            prefabs.name = "GameUiPrefabs";

            // A single cell object serves as the prefab for both the inventory grid and the info
            // panel grid.
            UIDragItemCell cell = PanelPrefabs.Cell();

            Serialized.Set(prefabs, "_playScreen", PlayScreenPrefab.Build());
            Serialized.Set(prefabs, "_highlight", WorldPrefabs.Highlight());
            Serialized.Set(prefabs, "_vision", WorldPrefabs.Vision());
            Serialized.Set(prefabs, "_icons", Icons);
            Serialized.Set(prefabs, "_backpackView", WindowPrefabs.Backpack());
            Serialized.Set(prefabs, "_inventoryPanel", PanelPrefabs.Inventory(cell));
            Serialized.Set(prefabs, "_infoPanel", PanelPrefabs.InventoryInfo(cell));
            Serialized.Set(prefabs, "_dragItem", PanelPrefabs.DragItem());
            Serialized.Set(prefabs, "_craftingView", WindowPrefabs.Crafting());
            Serialized.Set(prefabs, "_recipes", PanelPrefabs.Recipes());
            Serialized.Set(prefabs, "_craftInfo", PanelPrefabs.CraftInfo());
            Serialized.Set(prefabs, "_pauseView", PausePrefab.Build());
            Serialized.Set(prefabs, "_items", Items);
            // Runs after the Set calls, so any field that Status.json also names replaces the
            // value set above.
            Load("Status.json", prefabs);

            return prefabs;
        }
    }
}
