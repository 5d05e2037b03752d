/*
 * Binds a single LevelManager and declares the UnLoadLevel signal it fires.
 */
using LoadLevelManager.Signals;
using Zenject;

namespace LoadLevelManager
{
    public class ManagerInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<LevelManager>().AsSingle();
            Container.DeclareSignal<UnLoadLevel>();
        }
    }
}
