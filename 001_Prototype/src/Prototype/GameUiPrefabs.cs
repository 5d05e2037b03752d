/*
 * Holds the prefab and data references for the game UI as an asset created from the "GameUi
 * Prefabs" menu, and installs them into the container. Window prefabs go through BindWindow, the
 * highlight marker is spawned from its prefab, and the vision view is looked up among objects
 * already in the scene. Icon and item data are bound as plain instances, and one Status model is
 * built for each configured settings entry.
 */
using Acme.Gui;
using Prototype.Activities;
using Survival.Views;
using Survival.Views.Panels;
using Survival.Widgets;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Prototype
{
    [CreateAssetMenu(menuName = "GameUi Prefabs")]
    public class GameUiPrefabs : ScriptableObjectInstaller
    {
        [SerializeField]
        private PlayScreenView _playScreen;
        [SerializeField]
        private HighlightView _highlight;
        [SerializeField]
        private VisionView _vision;
        [SerializeField]
        private ActivityIcons _icons;
        [SerializeField]
        private UIBackpackView _backpackView;
        [SerializeField]
        private UIInventoryPanel _inventoryPanel;
        [SerializeField]
        private UIInventoryInfoPanel _infoPanel;
        [SerializeField]
        private UIDragItem _dragItem;
        [SerializeField]
        private UICraftingView _craftingView;
        [SerializeField]
        private UIRecipesPanel _recipes;
        [SerializeField]
        private UICraftInfoPanel _craftInfo;
        [SerializeField]
        private UIPauseView _pauseView;
        [SerializeField]
        private Items _items;
        [SerializeField]
        private Survival.Models.Status.Settings[] _stats;

        public override void InstallBindings()
        {
            Container.BindWindow(_playScreen);
            // FromComponentInNewPrefab instantiates the prefab once, because of AsSingle, and
            // binds the HighlightView component found on that copy.
            Container.Bind<HighlightView>().FromComponentInNewPrefab(_highlight).AsSingle();
            // Zenject searches the existing scene hierarchy for a VisionView, so one must already
            // be present in the scene.
            Container.Bind<VisionView>().FromComponentInHierarchy().AsSingle();
            Container.BindInstance(_icons);
            Container.BindInstance(_items);
            // Each entry produces a separate Status bound under the same type, so consumers inject
            // them as a list. An empty array binds none.
            foreach (Survival.Models.Status.Settings settings in _stats)
            {
                Container.BindInstance(new Survival.Models.Status(settings));
            }

            // Crafting
            Container.BindWindow(_craftingView);
            Container.BindWindow(_recipes);
            Container.BindWindow(_craftInfo);

            // Inventory
            Container.BindWindow(_backpackView);
            Container.BindWindow(_dragItem);
            Container.BindWindow(_inventoryPanel);
            Container.BindWindow(_infoPanel);

            // Pause
            Container.BindWindow(_pauseView);
        }
    }
}
