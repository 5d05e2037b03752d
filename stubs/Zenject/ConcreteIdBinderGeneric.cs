// Stand-in for Zenject's fluent binders (ConcreteIdBinderGeneric, FromBinder, ScopeConditionCopyNonLazyBinder...): one binder that sets up a binding statement.
using System;
using Object = UnityEngine.Object;

namespace Zenject
{
    /// <summary>
    /// Returned by Bind, BindInterfacesAndSelfTo and BindInstance; every call fills the same
    /// binding and returns this binder, so the calls chain in any order.
    /// </summary>
    public class ConcreteIdBinderGeneric<TContract>
    {
        private readonly BindInfo _info;

        internal ConcreteIdBinderGeneric(BindInfo info)
        {
            _info = info;
        }

        /// <summary>The binding then answers only requests with this Id.</summary>
        public ConcreteIdBinderGeneric<TContract> WithId(object id)
        {
            _info.Id = id;
            return this;
        }

        /// <summary>Makes instances of TConcrete for the contract.</summary>
        public ConcreteIdBinderGeneric<TContract> To<TConcrete>() where TConcrete : TContract
        {
            _info.ConcreteType = typeof(TConcrete);
            _info.Source = BindSource.New;
            return this;
        }

        /// <summary>Answers with the given object, injected once when first resolved.</summary>
        public ConcreteIdBinderGeneric<TContract> FromInstance(TContract instance)
        {
            _info.Source = BindSource.Instance;
            _info.Instance = instance;
            return this;
        }

        /// <summary>Answers with what the method returns; the method gets the request.</summary>
        public ConcreteIdBinderGeneric<TContract> FromMethod(Func<InjectContext, TContract> method)
        {
            _info.Source = BindSource.Method;
            _info.Method = context => method(context);
            return this;
        }

        /// <summary>The container makes a TFactory (injecting it) and answers with its Create.</summary>
        public ConcreteIdBinderGeneric<TContract> FromFactory<TFactory>() where TFactory : IFactory<TContract>
        {
            _info.Source = BindSource.Factory;
            _info.FactoryType = typeof(TFactory);
            return this;
        }

        /// <summary>Instantiates the prefab at the scene root through the container and answers with its component.</summary>
        public ConcreteIdBinderGeneric<TContract> FromComponentInNewPrefab(Object prefab)
        {
            _info.Source = BindSource.NewPrefab;
            _info.Prefab = prefab;
            return this;
        }

        /// <summary>Answers with the first such component in the active scene, inactive objects included.</summary>
        public ConcreteIdBinderGeneric<TContract> FromComponentInHierarchy()
        {
            _info.Source = BindSource.Hierarchy;
            return this;
        }

        /// <summary>One instance for this binding, shared by all its contract types.</summary>
        public ConcreteIdBinderGeneric<TContract> AsSingle()
        {
            _info.Scope = BindScope.Single;
            return this;
        }

        /// <summary>A new instance for every request.</summary>
        public ConcreteIdBinderGeneric<TContract> AsTransient()
        {
            _info.Scope = BindScope.Transient;
            return this;
        }

        /// <summary>The SceneContext resolves the binding at start, even if nothing asks for it.</summary>
        public ConcreteIdBinderGeneric<TContract> NonLazy()
        {
            _info.NonLazy = true;
            return this;
        }

        /// <summary>The binding answers only requests made while injecting into T (or a type derived from it).</summary>
        public ConcreteIdBinderGeneric<TContract> WhenInjectedInto<T>()
        {
            _info.WhenInjectedInto = typeof(T);
            return this;
        }
    }
}
