// Stand-in for Zenject's BindInfo and providers: one binding statement, how it makes its instance and which requests it answers.
using System;
using System.Collections.Generic;

namespace Zenject
{
    internal enum BindSource
    {
        New,
        Instance,
        Method,
        Factory,
        NewPrefab,
        Hierarchy
    }

    internal enum BindScope
    {
        Default,
        Single,
        Transient
    }

    /// <summary>
    /// One Bind statement. BindInterfacesAndSelfTo gives it several contract types, which then
    /// share its single instance.
    /// </summary>
    internal class BindInfo
    {
        public readonly List<Type> ContractTypes = new List<Type>();
        public Type ConcreteType;
        public object Id;
        public Type WhenInjectedInto;
        public bool NonLazy;
        public BindScope Scope;
        public BindSource Source;

        public object Instance;
        public Func<InjectContext, object> Method;
        public Type FactoryType;
        public UnityEngine.Object Prefab;

        /// <summary>The AsSingle instance once made, and the factory FromFactory made.</summary>
        public object SingleInstance;
        public bool HasSingleInstance;
        public object Factory;

        /// <summary>True while this binding is making its instance: asking it again then is a cycle.</summary>
        public bool Building;

        public bool Matches(InjectContext context)
        {
            return ContractTypes.Contains(context.MemberType)
                && Equals(Id, context.Identifier)
                && (WhenInjectedInto == null
                    || (context.ObjectType != null && WhenInjectedInto.IsAssignableFrom(context.ObjectType)));
        }
    }
}
