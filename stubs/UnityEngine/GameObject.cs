// Stand-in for Unity's GameObject: components, active state, layer and the searches over its children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        /// <summary>
        /// Set on a root by PlayerLoop.Asset: the object and its children are a prefab, out of the scene.
        /// </summary>
        internal bool IsAsset;

        private bool _activeSelf = true;
        private Transform _transform;

        public GameObject(string name) : this(typeof(Transform), name)
        {
        }

        public GameObject(string name, params Type[] components)
            : this(Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform), name)
        {
            foreach (var type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        /// <summary>
        /// A new root object with its Transform (or RectTransform); Instantiate builds clones this way.
        /// </summary>
        internal GameObject(Type transformType, string name)
        {
            this.name = name;
            _transform = (Transform)Activator.CreateInstance(transformType, true);
            Attach(_transform);
            PlayerLoop.Roots.Add(this);
        }

        public Transform transform => _transform;

        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error for any other
        /// value.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                var parent = _transform.parent;
                return _activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }

            var was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
            {
                PlayerLoop.ActiveChanged(this);
            }
        }

        internal void SetActiveQuietly(bool value)
        {
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds what [RequireComponent] asks for first; on an active scene object the new component
        /// wakes at once (not while a scene is being built).
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var type in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (type != null && GetComponent(type) == null)
                    {
                        AddComponent(type);
                    }
                }
            }

            // Any component type is created here, a second Transform included, whereas Unity
            // refuses to add a Transform to an object that already has one.
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            PlayerLoop.ComponentAdded(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.Owner = this;
            Components.Add(component);
            PlayerLoop.Register(component);
        }

        public T GetComponent<T>()
        {
            foreach (var component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }

            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var component in Components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }

            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var component in Components)
            {
                if (component is T found)
                {
                    list.Add(found);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// This object and its children, depth first; without includeInactive only objects active in
        /// the hierarchy.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }

            foreach (var component in go.Components)
            {
                if (component is T found)
                {
                    list.Add(found);
                }
            }

            foreach (var child in go.transform.Children)
            {
                Collect(child.gameObject, includeInactive, list);
            }
        }

        /// <summary>
        /// The object and everything under it, depth first.
        /// </summary>
        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (var child in _transform.Children.ToArray())
            {
                foreach (var go in child.gameObject.Hierarchy())
                {
                    yield return go;
                }
            }
        }
    }
}
