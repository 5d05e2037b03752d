/*
 * Zenject factory that instantiates a window prefab under the UI root with injection, matches the
 * instance's root object layer to the root's, and returns its T component.
 */
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Acme.Gui
{
    public class UiPrefabsFactory<T> : IFactory<T> where T : Object
    {
        private readonly Transform _root;
        private readonly DiContainer _container;
        private readonly T _prefab;

        [Inject]
        public UiPrefabsFactory(Transform root, DiContainer container, T prefab)
        {
            _root = root;
            _container = container;
            _prefab = prefab;
        }

        public T Create()
        {
            var window = _container.InstantiatePrefab(_prefab, _root);
            // Only the instance's root object takes the UI layer; its children keep the layers set
            // in the prefab.
            window.layer = _root.gameObject.layer;
            // T must sit on the prefab's root object, since only that object is searched.
            return window.GetComponent<T>();
        }
    }
}
