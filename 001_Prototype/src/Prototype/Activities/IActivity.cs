/*
 * Declares an identified activity with an integer priority, an IsActual check and a parameterless
 * Enqueue.
 */
namespace Prototype.Activities
{
    public interface IActivity
    {
        string Uid { get; }

        int Priority { get; }

        bool IsActual();

        void Enqueue();
    }
}
