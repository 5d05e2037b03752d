/*
 * Resolves the window manager T from the container; that type's binding scope decides whether
 * repeated calls return the same instance.
 */
using Zenject;

namespace Acme.Gui
{
    public class PrefabsFactory
    {
        private readonly DiContainer _container;

        [Inject]
        public PrefabsFactory(DiContainer container)
        {
            _container = container;
        }

        public IWindowManager Get<T>() where T : IWindowManager
        {
            return _container.Resolve<T>();
        }
    }
}
