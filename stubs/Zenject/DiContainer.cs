// Stand-in for Zenject's DiContainer: holds the bindings, builds and injects objects, instantiates prefabs with injection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Zenject
{
    /// <summary>
    /// A small working container: bindings answer requests in binding order, constructors get
    /// their parameters, then [Inject] fields and methods are filled.
    /// </summary>
    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly List<BindInfo> _bindings = new List<BindInfo>();

        /// <summary>What is being built or injected now, innermost last, for error messages.</summary>
        private readonly List<string> _chain = new List<string>();

        private readonly ConditionalWeakTable<object, object> _injected = new ConditionalWeakTable<object, object>();

        public ConcreteIdBinderGeneric<TContract> Bind<TContract>()
        {
            return new ConcreteIdBinderGeneric<TContract>(AddBinding(typeof(TContract), new[] { typeof(TContract) }));
        }

        /// <summary>Binds T and every interface it implements to one binding.</summary>
        public ConcreteIdBinderGeneric<T> BindInterfacesAndSelfTo<T>()
        {
            var contracts = new List<Type> { typeof(T) };
            contracts.AddRange(typeof(T).GetInterfaces());
            return new ConcreteIdBinderGeneric<T>(AddBinding(typeof(T), contracts));
        }

        public ConcreteIdBinderGeneric<T> BindInstance<T>(T instance)
        {
            return Bind<T>().FromInstance(instance);
        }

        /// <summary>The signal is one shared instance.</summary>
        public void DeclareSignal<T>()
        {
            Bind<T>().AsSingle();
        }

        public T Resolve<T>()
        {
            return (T)Resolve(new InjectContext(this, typeof(T)));
        }

        /// <summary>
        /// Clones the prefab as Zenject does: the prefab is deactivated while it is cloned, so the
        /// clone wakes only after its hierarchy is injected, and only if the prefab was active.
        /// </summary>
        public GameObject InstantiatePrefab(Object prefab, Transform parent)
        {
            var prefabObject = prefab as GameObject ?? ((Component)prefab).gameObject;
            var wasActive = prefabObject.activeSelf;
            prefabObject.SetActive(false);

            GameObject clone;

            try
            {
                clone = Object.Instantiate(prefabObject, parent, false);
            }
            finally
            {
                prefabObject.SetActive(wasActive);
            }

            InjectGameObject(clone);

            if (wasActive)
            {
                clone.SetActive(true);
            }

            return clone;
        }

        /// <summary>Injects every MonoBehaviour of the object and its children, inactive ones too.</summary>
        public void InjectGameObject(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Inject(behaviour);
            }
        }

        /// <summary>Fills the object's [Inject] fields, then calls its [Inject] methods.</summary>
        public void Inject(object injectable)
        {
            var type = injectable.GetType();
            var hierarchy = new List<Type>();

            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                hierarchy.Insert(0, t);
            }

            _injected.AddOrUpdate(injectable, null);
            _chain.Add(Name(type));

            try
            {
                foreach (var t in hierarchy)
                {
                    // Only fields and methods are filled here. Zenject also injects [Inject]
                    // properties, which this stub's attribute can't mark.
                    foreach (var field in t.GetFields(Members))
                    {
                        var attribute = field.GetCustomAttribute<InjectAttribute>();

                        if (attribute != null)
                        {
                            field.SetValue(injectable, Resolve(new InjectContext(this, field.FieldType, attribute.Id, type)));
                        }
                    }
                }

                foreach (var t in hierarchy)
                {
                    foreach (var method in t.GetMethods(Members))
                    {
                        if (method.GetCustomAttribute<InjectAttribute>() != null)
                        {
                            var arguments = method.GetParameters().Select(p => ResolveParameter(p, type)).ToArray();
                            method.Invoke(injectable, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                        }
                    }
                }
            }
            finally
            {
                _chain.RemoveAt(_chain.Count - 1);
            }
        }

        /// <summary>Resolves the NonLazy bindings in binding order.</summary>
        internal void ResolveNonLazy()
        {
            foreach (var info in _bindings.Where(b => b.NonLazy).ToList())
            {
                GetInstance(info, new InjectContext(this, info.ContractTypes[0], info.Id));
            }
        }

        /// <summary>Every instance bound as T, each once, in binding order.</summary>
        internal List<T> ResolveDistinct<T>()
        {
            var result = new List<T>();

            foreach (var item in Resolve<List<T>>())
            {
                if (!result.Any(x => ReferenceEquals(x, item)))
                {
                    result.Add(item);
                }
            }

            return result;
        }

        private BindInfo AddBinding(Type concrete, IEnumerable<Type> contracts)
        {
            var info = new BindInfo { ConcreteType = concrete };
            info.ContractTypes.AddRange(contracts);
            _bindings.Add(info);
            return info;
        }

        /// <summary>
        /// List&lt;T&gt; gets one entry per matching binding of T; a single T prefers a binding whose
        /// WhenInjectedInto matches over a plain one, and the container answers for itself.
        /// </summary>
        private object Resolve(InjectContext context)
        {
            var type = context.MemberType;

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var itemContext = new InjectContext(this, type.GetGenericArguments()[0], context.Identifier, context.ObjectType);
                var list = (IList)Activator.CreateInstance(type);

                foreach (var info in _bindings.Where(b => b.Matches(itemContext)).ToList())
                {
                    list.Add(GetInstance(info, itemContext));
                }

                return list;
            }

            if (type == typeof(DiContainer) && context.Identifier == null)
            {
                return this;
            }

            var matches = _bindings.Where(b => b.Matches(context)).ToList();
            var conditioned = matches.Where(b => b.WhenInjectedInto != null).ToList();

            if (conditioned.Count > 0)
            {
                matches = conditioned;
            }

            if (matches.Count == 0)
            {
                throw new InvalidOperationException($"Zenject: unable to resolve {Describe(context)}{Chain()}");
            }

            if (matches.Count > 1)
            {
                throw new InvalidOperationException($"Zenject: found {matches.Count} bindings for {Describe(context)} where one was expected{Chain()}");
            }

            return GetInstance(matches[0], context);
        }

        private object GetInstance(BindInfo info, InjectContext context)
        {
            if (info.Source == BindSource.Instance)
            {
                if (info.Instance != null && !_injected.TryGetValue(info.Instance, out _))
                {
                    Inject(info.Instance);
                }

                return info.Instance;
            }

            if (info.Scope == BindScope.Single && info.HasSingleInstance)
            {
                return info.SingleInstance;
            }

            if (info.Building)
            {
                throw new InvalidOperationException($"Zenject: circular dependency: {string.Join(" -> ", _chain)} -> {Name(info.ConcreteType)}");
            }

            info.Building = true;
            _chain.Add(Name(info.ConcreteType));
            object instance;

            try
            {
                switch (info.Source)
                {
                    case BindSource.New:
                        instance = Construct(info.ConcreteType);

                        if (info.Scope == BindScope.Single)
                        {
                            // Kept before member injection, so members may ask for it back.
                            info.SingleInstance = instance;
                            info.HasSingleInstance = true;
                            info.Building = false;
                        }

                        Inject(instance);
                        break;
                    case BindSource.Method:
                        instance = info.Method(context);
                        break;
                    case BindSource.Factory:
                        if (info.Factory == null)
                        {
                            info.Factory = Construct(info.FactoryType);
                            Inject(info.Factory);
                        }

                        instance = info.FactoryType.GetMethod("Create", Type.EmptyTypes)
                            .Invoke(info.Factory, BindingFlags.DoNotWrapExceptions, null, null, null);
                        break;
                    case BindSource.NewPrefab:
                        instance = FindComponent(new[] { InstantiatePrefab(info.Prefab, null) }, info.ConcreteType);
                        break;
                    default:
                        instance = FindComponent(SceneManager.GetActiveScene().GetRootGameObjects(), info.ConcreteType);
                        break;
                }
            }
            finally
            {
                info.Building = false;
                _chain.RemoveAt(_chain.Count - 1);
            }

            if (info.Scope == BindScope.Single)
            {
                info.SingleInstance = instance;
                info.HasSingleInstance = true;
            }

            return instance;
        }

        /// <summary>
        /// Uses the [Inject] constructor, else the public one with the most parameters.
        /// Components are never constructed: Unity makes them.
        /// </summary>
        private object Construct(Type type)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                throw new InvalidOperationException($"Zenject: {Name(type)} is a component and can't be constructed; bind it FromInstance, FromComponentInNewPrefab or FromComponentInHierarchy{Chain()}");
            }

            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var constructor = constructors.FirstOrDefault(c => c.GetCustomAttribute<InjectAttribute>() != null)
                ?? constructors.Where(c => c.IsPublic).OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();

            if (constructor == null)
            {
                throw new InvalidOperationException($"Zenject: {Name(type)} has no public constructor{Chain()}");
            }

            var arguments = constructor.GetParameters().Select(p => ResolveParameter(p, type)).ToArray();
            return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        private object ResolveParameter(ParameterInfo parameter, Type objectType)
        {
            var attribute = parameter.GetCustomAttribute<InjectAttribute>();
            return Resolve(new InjectContext(this, parameter.ParameterType, attribute?.Id, objectType));
        }

        private object FindComponent(IEnumerable<GameObject> roots, Type type)
        {
            foreach (var root in roots)
            {
                foreach (var component in root.GetComponentsInChildren<Component>(true))
                {
                    if (type.IsInstanceOfType(component))
                    {
                        return component;
                    }
                }
            }

            throw new InvalidOperationException($"Zenject: no {Name(type)} component found{Chain()}");
        }

        private string Describe(InjectContext context)
        {
            var text = Name(context.MemberType);

            if (context.Identifier != null)
            {
                text += $" with Id '{context.Identifier}'";
            }

            if (context.ObjectType != null)
            {
                text += $" for {Name(context.ObjectType)}";
            }

            return text;
        }

        private string Chain()
        {
            if (_chain.Count == 0)
            {
                return string.Empty;
            }

            return " while building " + string.Join(" <- ", Enumerable.Reverse(_chain));
        }

        private static string Name(Type type)
        {
            var tick = type.Name.IndexOf('`');

            if (tick < 0)
            {
                return type.Name;
            }

            return type.Name.Substring(0, tick) + "<" + string.Join(", ", type.GetGenericArguments().Select(Name)) + ">";
        }
    }
}
