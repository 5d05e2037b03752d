/*
 * Sets up the scene's Zenject container for gameplay. InstallBindings binds the scene-assigned
 * character view and its animator as fixed instances and registers the core managers. It then
 * hands UI and action bindings to InstallUi, and inventory, crafting, signal and pause bindings to
 * InstallInventory. Every binding here is AsSingle, so all consumers of a bound type share one
 * instance. Several interfaces get more than one implementation, and Zenject hands these to their
 * consumers as a list.
 */
using Acme.Gui;
using Acme.Joys;
using Acme.Stepables;
using ActQueues;
using Prototype.Activities;
using Prototype.Controllers;
using UnityEngine;
using Zenject;

// ReSharper disable RedundantDelegateCreation
// ReSharper disable ConvertClosureToMethodGroup

namespace Prototype
{
    public class GameInstaller : MonoInstaller
    {
        [SerializeField]
        private ManView _manView;
        [SerializeField]
        private JoysPlayer _joys;

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<ManView>().FromInstance(_manView).AsSingle();
            // The animator is taken from the same GameObject as _manView, so that object must
            // carry a ManAnimator component.
            Container.BindInterfacesAndSelfTo<ManAnimator>().FromInstance(_manView.GetComponent<ManAnimator>()).AsSingle();
            // NonLazy makes Zenject build ManManager here, and StepableManager on the next line,
            // as soon as the container starts, even if nothing injects them.
            Container.BindInterfacesAndSelfTo<ManManager>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<StepableManager>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<Acme.Analytics.AnalyticsManager>().AsSingle();
            InstallUi();
            InstallInventory();
        }

        private void InstallUi()
        {
            // Actions
            Container.BindInterfacesAndSelfTo<Attack>().AsSingle();
            // IActivity is bound twice, and IQueueAction three times below, so consumers must
            // inject a List of the interface. Resolving a single instance fails when several
            // bindings match.
            Container.Bind<IActivity>().To<Pickable>().AsSingle();
            Container.Bind<IActivity>().To<Nothing>().AsSingle();

            // Queue
            Container.Bind<IQueueAction>().To<PickableAction>().AsSingle();
            Container.Bind<IQueueAction>().To<MoveToAction>().AsSingle();
            Container.Bind<IQueueAction>().To<MeleeAction>().AsSingle();

            // Controllers
            Container.BindInterfacesAndSelfTo<VisionManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<PlayerQueue>().AsSingle();
            Container.BindInterfacesAndSelfTo<ActionQueue>().AsSingle();
            // NonLazy creates HighlightController at container start rather than on its first
            // injection.
            Container.BindInterfacesAndSelfTo<HighlightController>().AsSingle().NonLazy();

            // Locals
            Container.BindInterfacesAndSelfTo<JoysPlayer>().FromInstance(_joys).AsSingle();

            // Play Screen
            Container.BindInterfacesAndSelfTo<PlayScreenManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<PlayScreenManager.Transitions>().AsSingle();
            Container.EnterTo<PlayScreenManager>();
        }

        private void InstallInventory()
        {
            Container.BindInterfacesAndSelfTo<Survival.Controllers.SelectionManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Consumator>().AsSingle();

            // Player Status
            Container.BindInterfacesAndSelfTo<Survival.Models.PlayerStatus>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.PlayerStatusManager>().AsSingle();

            // Inventory
            Container.Bind<Survival.IBackpack>().To<Survival.Widgets.DragInventoryManager>().AsSingle();
            Container.Bind<Survival.IBackpack>().To<Survival.Windows.Panels.InventoryInfoManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.BackpackManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.BackpackManager.Transitions>().AsSingle();

            // Signals
            Container.DeclareSignal<Survival.Signals.ScreenStateChange>();
            Container.DeclareSignal<Survival.Signals.BackpackClose>();
            Container.DeclareSignal<Survival.Signals.Pause>();
            Container.DeclareSignal<Survival.Signals.Die>();
            Container.DeclareSignal<Survival.Signals.Damage>();
            Container.DeclareSignal<Survival.Signals.Consume>();
            Container.DeclareSignal<Survival.Signals.RecipeSelect>();
            Container.DeclareSignal<Survival.Signals.ItemCrafted>();

            // Crafting
            Container.BindInterfacesAndSelfTo<Survival.Windows.CraftingManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Things.CraftingQueue>().AsSingle();
            Container.Bind<Survival.ICrafting>().To<Survival.Windows.Panels.RecipesManager>().AsSingle();
            Container.Bind<Survival.ICrafting>().To<Survival.Windows.Panels.CraftInfoManager>().AsSingle();

            // Pause
            Container.BindInterfacesAndSelfTo<Survival.Windows.PauseManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Setting.Models.GameSettings>().AsSingle();
            Container.Bind<Acme.Cloud.DataService.Interfaces.IDataService>().To<Acme.Cloud.DataService.MockDataService>().AsSingle();
            Container.BindInterfacesAndSelfTo<Acme.Advertising.BannerController>().AsSingle();
            Container.BindInterfacesAndSelfTo<Acme.Advertising.RegularAdvertise>().AsSingle();
        }
    }
}
