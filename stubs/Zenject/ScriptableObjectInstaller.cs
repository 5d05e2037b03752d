// Stand-in for Zenject's ScriptableObjectInstaller: an asset whose InstallBindings adds bindings to the SceneContext's container.
using UnityEngine;

namespace Zenject
{
    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        /// <summary>Set by the SceneContext before InstallBindings.</summary>
        protected DiContainer Container { get; private set; }

        public abstract void InstallBindings();

        internal void InstallInto(DiContainer container)
        {
            Container = container;
            InstallBindings();
        }
    }
}
