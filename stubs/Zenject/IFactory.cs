// Stand-in for Zenject's IFactory<T>: what FromFactory creates its instances with.
namespace Zenject
{
    public interface IFactory<T>
    {
        T Create();
    }
}
