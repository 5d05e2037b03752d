// Stand-in for Zenject's SceneContext: runs the scene's installers, injects the scene, then drives Initialize, Tick, LateTick and LateDispose.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zenject
{
    /// <summary>
    /// Wakes before every other component, so the scene's objects are injected before their
    /// Awake.
    /// </summary>
    [DefaultExecutionOrder(-9999)]
    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> MonoInstallers = new List<MonoInstaller>();
        public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();

        private List<ITickable> _tickables = new List<ITickable>();
        private List<ILateTickable> _lateTickables = new List<ILateTickable>();
        private List<ILateDisposable> _lateDisposables = new List<ILateDisposable>();

        public DiContainer Container { get; private set; }

        /// <summary>
        /// Installs (mono installers first, each list in order), injects every MonoBehaviour of the
        /// active scene, builds the NonLazy bindings, then calls Initialize on each bound
        /// IInitializable. The tickables are the ones bound at this point.
        /// </summary>
        private void Awake()
        {
            Container = new DiContainer();

            foreach (var installer in MonoInstallers)
            {
                installer.InstallInto(Container);
            }

            foreach (var installer in ScriptableObjectInstallers)
            {
                installer.InstallInto(Container);
            }

            foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                Container.InjectGameObject(root);
            }

            Container.ResolveNonLazy();

            foreach (var initializable in Container.ResolveDistinct<IInitializable>())
            {
                initializable.Initialize();
            }

            _tickables = Container.ResolveDistinct<ITickable>();
            _lateTickables = Container.ResolveDistinct<ILateTickable>();
            _lateDisposables = Container.ResolveDistinct<ILateDisposable>();
        }

        private void Update()
        {
            foreach (var tickable in _tickables)
            {
                tickable.Tick();
            }
        }

        private void LateUpdate()
        {
            foreach (var tickable in _lateTickables)
            {
                tickable.LateTick();
            }
        }

        private void OnDestroy()
        {
            foreach (var disposable in _lateDisposables)
            {
                disposable.LateDispose();
            }
        }
    }
}
