/*
 * Declares an action with a string id, a bool-returning refresh from queue data, and a reset.
 */
namespace ActQueues
{
    public interface IQueueAction
    {
        string Uid { get; }

        bool Refresh(IQueueData data);

        void Reset();
    }
}
