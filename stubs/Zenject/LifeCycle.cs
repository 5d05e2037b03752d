// Stand-in for Zenject's life-cycle interfaces, called by SceneContext for every bound implementation.
namespace Zenject
{
    /// <summary>Called once after the scene's bindings are built.</summary>
    public interface IInitializable
    {
        void Initialize();
    }

    /// <summary>Called every Update.</summary>
    public interface ITickable
    {
        void Tick();
    }

    /// <summary>Called every LateUpdate.</summary>
    public interface ILateTickable
    {
        void LateTick();
    }

    /// <summary>Called when the scene context is destroyed.</summary>
    public interface ILateDisposable
    {
        void LateDispose();
    }
}
