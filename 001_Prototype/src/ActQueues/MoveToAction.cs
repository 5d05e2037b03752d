/*
 * Moves the man toward a target through the view on every Refresh. It reports completion once the
 * distance that the view returns is below the threshold carried in the data.
 */
using UnityEngine;

namespace ActQueues
{
    public class MoveToAction : IQueueAction
    {
        private const string Id = "MoveTo";

        private readonly Prototype.ManView _view;
        private readonly Transform _transform;
        private readonly float _distance;

        public MoveToAction(Prototype.ManView view)
        {
            _view = view;
        }
        
        public class Data : IQueueData
        {
            public readonly Transform Target;
            public readonly float Distance;

            public Data(Transform target, float distance)
            {
                Target = target;
                Distance = distance;
            }

            public string Uid => Id;
        }

        public string Uid => Id;

        public bool Refresh(IQueueData data)
        {
            var moveData = data as Data;

            var distance = _view.Goto(moveData.Target);
            // The comparison is strict: with a Distance of 1.5, a returned 1.2 ends the move but
            // 1.5 itself does not.
            return distance < moveData.Distance;
        }

        /// <summary>
        /// No per-move state is kept, so there is nothing to clear.
        /// </summary>
        public void Reset()
        {
        }
    }
}
