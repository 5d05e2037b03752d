// Stand-in for Zenject's InjectContext: what is being asked for, by whom, from which container.
using System;

namespace Zenject
{
    /// <summary>
    /// One request to the container; FromMethod callbacks receive it.
    /// </summary>
    public class InjectContext
    {
        /// <summary>The container answering the request.</summary>
        public DiContainer Container { get; }

        /// <summary>The type being injected into, or null for a direct Resolve.</summary>
        public Type ObjectType { get; }

        /// <summary>The type asked for.</summary>
        public Type MemberType { get; }

        /// <summary>The Id the request carries; only bindings made WithId(Identifier) answer it.</summary>
        public object Identifier { get; }

        internal InjectContext(DiContainer container, Type memberType, object identifier = null, Type objectType = null)
        {
            Container = container;
            MemberType = memberType;
            Identifier = identifier;
            ObjectType = objectType;
        }
    }
}
