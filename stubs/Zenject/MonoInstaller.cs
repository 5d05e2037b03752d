// Stand-in for Zenject's MonoInstaller: a scene component whose InstallBindings adds bindings to the SceneContext's container.
using UnityEngine;

namespace Zenject
{
    public abstract class MonoInstaller : MonoBehaviour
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
