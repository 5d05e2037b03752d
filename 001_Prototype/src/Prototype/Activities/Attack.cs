/*
 * Defines two activities: Attack becomes actual when any visible object has a living
 * DestructableComponent, and then queues a move toward it followed by a melee hit; Nothing is
 * always actual and queues nothing.
 */
using System.Collections.Generic;
using Prototype.Controllers;
using UnityEngine;

namespace Prototype.Activities
{
    public class Attack : IActivity
    {
        private const string Id = "Attack";
        private readonly VisionManager _vision;
        private readonly ActQueues.ActionQueue _queue;

        private DestructableComponent _target;

        public Attack(VisionManager vision, ActQueues.ActionQueue queue)
        {
            _vision = vision;
            _queue = queue;
        }

        public string Uid => Id;
        public int Priority => -9999999;

        public bool IsActual()
        {

            List<GameObject> inSight = _vision.InSight();

            foreach (var o in inSight)
            {

                // _target is kept for Enqueue, so Enqueue must follow an IsActual call that
                // returned true.
                _target = o.GetComponent<DestructableComponent>();

                if (_target != null)
                {
                    if (_target.Alive)
                    {
                        return true;
                    }
                }

            }

            return false;
        }
        public void Enqueue()
        {
            _queue.Clear();
            // Clearing first drops any earlier queued plan, so the move and melee steps run next
            // in that order.
            _queue.Enqueue(new ActQueues.MoveToAction.Data(_target.transform, 1.2f));
            _queue.Enqueue(new ActQueues.MeleeAction.Data(_target));

        }
    }

    public class Nothing : IActivity
    {
        public string Uid => "Nothing";
        public int Priority => -999999;
        public bool IsActual() => true;

        public void Enqueue()
        {

        }
    }
}
