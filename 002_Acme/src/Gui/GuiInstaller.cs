/*
 * Installs the GUI core: the UI root transform that UiPrefabsFactory parents windows under, a
 * single NavigationStack, WindowsController and PrefabsFactory, the two back-navigation signals,
 * and the Escape key poller.
 */
using UnityEngine;
using Zenject;

namespace Acme.Gui
{
    public class GuiInstaller : MonoInstaller
    {
        [SerializeField]
        private Transform _uiRoot;

        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<Transform>().FromInstance(_uiRoot).AsSingle();
            Container.BindInterfacesAndSelfTo<NavigationStack>().AsSingle();
            Container.BindInterfacesAndSelfTo<WindowsController>().AsSingle();
            Container.BindInterfacesAndSelfTo<PrefabsFactory>().AsSingle();
            Container.DeclareSignal<OnBack>();
            Container.DeclareSignal<OnBackInProgress>();
            Container.BindInterfacesAndSelfTo<BackEscape>().AsSingle();
        }
    }
}
