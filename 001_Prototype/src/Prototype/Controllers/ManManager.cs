/*
 * Drives the player character on each tick: joystick deflection cancels queued actions, an empty
 * queue lets the view follow the joystick, and otherwise the matching IQueueAction advances the
 * current queued item until it reports completion. PlayerQueue is a separate simple FIFO of action
 * names and target transforms.
 */
using System;
using System.Collections.Generic;
using Acme.Joys;
using ActQueues;
using UnityEngine;
using Zenject;

namespace Prototype.Controllers
{
    public class ManManager : IInitializable, ITickable
    {
        private readonly ManView _view;
        private readonly ManAnimator _animator;
        private readonly JoysPlayer _joys;
        private readonly ActionQueue _queue;
        private readonly List<IQueueAction> _actions;

        public ManManager(ManView view, ManAnimator animator, JoysPlayer joys, ActionQueue queue, List<IQueueAction> actions)
        {
            _view = view;
            _animator = animator;
            _joys = joys;
            _queue = queue;
            _actions = actions;
        }

        public void Initialize()
        {
            Listen();

        }

        private void Listen()
        {
            // Assignment replaces any handler already set on the joystick's Action rather than
            // adding to it.
            _joys.Action = OnAction;

        }

        private void OnAction()
        {
            _animator.PickUp(1.5f);
        }

        private void Unlisten()
        {
            _joys.Action = null;
        }

        public void Tick()
        {

            // A dead zone of 0.1 on each axis; manual input above it drops the whole queued plan.
            if (Math.Abs(_joys.Straight.Value) > 0.1f || Math.Abs(_joys.Sideways.Value) > 0.1f)
            {
                _queue.Clear();
            }

            IQueueData action = _queue.Current;

            if (action == null)
            {
                _view.Refresh(_joys.Straight.Value, _joys.Sideways.Value, true);
            }
            else
            {
                foreach (IQueueAction a in _actions)
                {
                    // Actions are matched by Uid; the first match runs, and Refresh returning true
                    // means the item is finished and is removed.
                    if (a.Uid == action.Uid)
                    {
                        if (a.Refresh(action))
                        {
                            _queue.Dequeue();

                        }

                        break;
                    }
                }
            }


        }
    }

    public class PlayerQueue
    {
        private readonly Queue<Act> _actions = new Queue<Act>();

        public void Enqueue(string action, Transform goal)
        {
            _actions.Enqueue(new Act { Action = action, Goal = goal });
        }

        /// <summary>
        /// Null when empty; Dequeue on an empty queue throws, so check Current first.
        /// </summary>
        public Act Current => _actions.Count > 0 ? _actions.Peek() : null;

        public void Dequeue()
        {
            _actions.Dequeue();
        }

        public void Clear()
        {
            _actions.Clear();
        }

        public class Act
        {
            public string Action;
            public Transform Goal;
        }

    }
}
