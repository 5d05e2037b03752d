/*
 * An activity that becomes actual when any visible object carries a PickableComponent; it then
 * plans a move to that item, using its Radius, followed by a pick-up action.
 */
using System.Collections.Generic;
using Prototype.Controllers;
using UnityEngine;

namespace Prototype.Activities
{
    public class Pickable : IActivity
    {
        private readonly VisionManager _vision;
        private readonly ActQueues.ActionQueue _queue;

        private PickableComponent _item;

        public Pickable(VisionManager vision, ActQueues.ActionQueue queue)
        {
            _vision = vision;
            _queue = queue;
        }

        public string Uid => "Pickable";

        public int Priority => 100;

        public bool IsActual()
        {

            List<GameObject> inSight = _vision.InSight();

            foreach (var o in inSight)
            {

                // Stops at the first hit; if objects are visible but none has the component, _item
                // ends null.
                _item = o.GetComponent<PickableComponent>();

                if (_item != null)
                {
                    return true;
                }

            }

            return false;
        }
        public void Enqueue()
        {
            // The null check turns Enqueue into a no-op when no item was found.
            if (_item != null)
            {
                _queue.Clear();
                _queue.Enqueue(new ActQueues.MoveToAction.Data(_item.transform, _item.Radius));
                _queue.Enqueue(new ActQueues.PickableAction.Data(_item));
            }
        }
    }
}
