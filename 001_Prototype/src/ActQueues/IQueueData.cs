/*
 * Declares the data handed to queue actions, carrying only a string id.
 */
namespace ActQueues
{
    public interface IQueueData
    {
        string Uid { get; }
    }
}
