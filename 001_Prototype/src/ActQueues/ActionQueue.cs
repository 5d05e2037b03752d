/*
 * Holds a first-in, first-out queue of pending action data beside a list of actions. The queue
 * only stores data and never runs an action. Its action list is read only by Clear, which resets
 * every action and drops all pending data.
 */
using System.Collections.Generic;

namespace ActQueues
{
    public class ActionQueue
    {
        private readonly List<IQueueAction> _actions;
        private readonly Queue<IQueueData> _data = new Queue<IQueueData>();

        public ActionQueue(List<IQueueAction> actions)
        {
            _actions = actions;
        }

        public void Enqueue(IQueueData data)
        {
            _data.Enqueue(data);
        }

        public IQueueData Current => _data.Count > 0 ? _data.Peek() : null;

        public void Dequeue()
        {
            // Like Queue.Dequeue, this throws when nothing is pending.
            _data.Dequeue();
        }

        public void Clear()
        {
            foreach (IQueueAction item in _actions)
            {
                item.Reset();
            }

            _data.Clear();
        }
    }
}
