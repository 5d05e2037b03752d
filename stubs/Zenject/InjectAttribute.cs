// Stand-in for Zenject's [Inject] attribute: marks the constructor, fields, methods and parameters the container fills.
using System;

namespace Zenject
{
    /// <summary>
    /// Marks a member for injection; Id picks the binding made WithId(Id).
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Parameter
        | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
        public object Id { get; set; }
    }
}
