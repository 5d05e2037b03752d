/*
 * Runs a melee strike over several Refresh calls. The first call starts the animation, later calls
 * keep the man facing the target, and the animator's melee callback ends the strike by killing the
 * target. The constructor subscribes OnMelee, so _inProgress is cleared only from that callback,
 * and Refresh reports completion on the first call after it.
 */
using UnityEngine;

namespace ActQueues
{
    public class MeleeAction : IQueueAction
    {
        private const string Id = "Melee";

        private readonly Prototype.ManAnimator _animator;


        private bool _inProgress;
        private bool _executed;
        private Data _data;

        public MeleeAction(Prototype.ManAnimator animator)
        {
            _animator = animator;
            _animator.ListenOnMelee(OnMelee);
        }

        public class Data : IQueueData
        {
            public readonly Prototype.DestructableComponent Destructable;

            public Data(Prototype.DestructableComponent destructable)
            {
                Destructable = destructable;
            }

            public string Uid => Id;
        }

        public string Uid => Id;
        /// <summary>
        /// Returns true once per strike and resets _executed at that moment, so the same instance
        /// can start another strike on its next call.
        /// </summary>
        public bool Refresh(IQueueData inbox)
        {
            _data = inbox as Data;
            if (!_executed)
            {
                _animator.Melee(1.5f);
                _inProgress = true;
                _executed = true;
            }
            else
            {
                _animator.LookAt(_data.Destructable.transform);

                if (!_inProgress)
                {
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

        /// <summary>
        /// Marks the target as not alive, and plays a ZombieView death only when the target has
        /// that component.
        /// </summary>
        private void OnMelee()
        {
            _inProgress = false;
            // Nothing to act on once Reset has dropped the data.
            if (_data == null)
                return;
            var zombieComponent = _data.Destructable.GetComponent<Prototype.ZombieView>();
            _data.Destructable.Alive = false;
            if (zombieComponent != null)
                zombieComponent.Death();
            _data = null;
        }
    }
}
