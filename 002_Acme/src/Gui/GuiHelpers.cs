/*
 * Container extensions for windows. BindWindow deactivates the prefab, exposes it only to its
 * UiPrefabsFactory, and binds T with its interfaces to be built by that factory, once or per
 * injection. EnterTo binds a non-lazy CodePoint so window T opens at startup.
 */
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Acme.Gui
{
    public static class GuiHelpers
    {
        public static void BindWindow<T>(this DiContainer container, T prefab, bool transient = false) where T : Object
        {
            var view = prefab as MonoBehaviour;

            if (view)
            {
                // Instances copy the prefab's active state, so windows are created inactive until
                // shown.
                view.gameObject.SetActive(false);
            }
            
            container.Bind<T>().FromMethod(x => prefab).WhenInjectedInto<UiPrefabsFactory<T>>();
            var bind = container.BindInterfacesAndSelfTo<T>().FromFactory<UiPrefabsFactory<T>>();

            if (transient)
            {
                bind.AsTransient();
            }
            else
            {
                bind.AsSingle();
            }
        }

        public static void EnterTo<T>(this DiContainer container) where T : IWindowManager
        {
            container.Bind<IWindowManager>().To<T>().WhenInjectedInto<CodePoint<T>>();
            container.BindInterfacesAndSelfTo<CodePoint<T>>().AsSingle().NonLazy();
        }
    }
}
