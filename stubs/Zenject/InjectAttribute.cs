// Stand-in for Zenject's [Inject] attribute: marks the constructor, fields, properties, methods and parameters the container fills.
using System;

namespace Zenject
{
    /// <summary>
    /// Marks a member for injection; Id picks the binding made WithId(Id), Optional leaves the
    /// member at its default when nothing is bound.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Parameter
        | AttributeTargets.Property | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }

        public bool Optional { get; set; }
    }
}
