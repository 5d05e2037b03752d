using System.Collections.Generic;
using Containers.Controllers;
using Prototype;
using UnityEngine;

namespace ActQueues
{
    /// <summary>
    /// Same two-phase pattern as MeleeAction. It starts the pick-up animation, then completes once
    /// the animation callback has moved the loot into the backpack.
    /// </summary>
    public class PickableAction : IQueueAction
    {
        private const string Id = "PickUp";

        private readonly ManAnimator _animator;
        private readonly StackContainer _backpack;

        private bool _inProgress;
        private bool _executed;
        private Data _data;

        public PickableAction(ManAnimator animator, StackContainer backpack) 
        {
            _animator = animator;
            _backpack = backpack;
            // Registered once in the constructor. OnPickUp depends on Refresh having set _data
            // beforehand.
            _animator.ListenOnPickUp(OnPickUp);
        }

        public class Data : IQueueData
        {
            public readonly PickableComponent Pickable;

            public Data(PickableComponent pickable) 
            {
                Pickable = pickable;
            }

            public string Uid => Id;
        }

        public string Uid => Id;
        public bool Refresh(IQueueData inbox)
        {
            _data = inbox as Data;
            // The first call starts an animation of 1.5 and returns false. Completion is reported
            // on the first call after OnPickUp.
            if (!_executed)
            {
                _animator.PickUp(1.5f);
                _inProgress = true;
                _executed = true;
            }
            else
            {
                if (!_inProgress)
                {
                    // Re-arms the action for the next queued pick-up.
                    _executed = false;
                    return true;
                }
            }

            return false;
        }

        public void Reset()
        {
            _executed = false;
            _inProgress = false;
            _data = null;
        }

        private void OnPickUp() 
        {
            _inProgress = false;
            // Nothing to act on once Reset has dropped the data.
            if (_data == null)
                return;
            // Each entry is put into the backpack separately, and only when it fits whole. Loot that
            // does not fit stays in the object, which is destroyed once nothing is left in it.
            var left = new List<PickableComponent.Things>();
            foreach (PickableComponent.Things item in _data.Pickable.Items)
            {
                if (_backpack.IsEnoughSpace(item.Thing, item.Amount))
                    _backpack.Put(item.Thing, item.Amount);
                else
                    left.Add(item);
            }
            
            if (left.Count == 0)
                Object.Destroy(_data.Pickable.gameObject);
            else
                _data.Pickable.Items = left.ToArray();
            // Dropped after use, so the pickable object is not touched again.
            _data = null;
        }
    }
}
