/*
 * Drives the character's Animator and relays action callbacks. Run, Melee, Pistol and PickUp set
 * animator parameters. OnMelee, OnPistol and OnPickUp invoke whichever callback was last stored by
 * Listen or by the single-action ListenOn methods. Unlisten clears all three, after which the On
 * methods do nothing.
 */
using UnityEngine;

namespace Prototype
{
    public class ManAnimator : MonoBehaviour
    {
        [SerializeField]
        private Animator _animator;
        
        private System.Action _onMelee;
        private System.Action _onPistol;
        private System.Action _onPickUp;

        [System.Obsolete]
        public void Listen(System.Action onMelee, System.Action onPistol, System.Action onPickUp)
        {
            _onMelee = onMelee;
            _onPistol = onPistol;
            _onPickUp = onPickUp;
        }

        public void Unlisten()
        {
            _onMelee = null;
            _onPistol = null;
            _onPickUp = null;
        }

        public void LookAt(Transform other)
        {
            LookAt(other.position);
        }
        
        public void LookAt(Vector3 other)
        {
            // Moving the target to this object's own height keeps the turn to yaw only, so the
            // body never tilts up or down.
            other.y = transform.position.y;
            transform.LookAt(other);
        }

        /// <summary>
        /// Each ListenOn method overwrites only its own callback and leaves the other two as they
        /// were.
        /// </summary>
        public void ListenOnPickUp(System.Action action)
        {
            _onPickUp = action;
        }

        public void ListenOnMelee(System.Action action)
        {
            _onMelee = action;
        }

        public void ListenOnPistol(System.Action action)
        {
            _onPistol = action;
        }

        public void Run(float speed)
        {
            _animator.SetFloat("Runing", speed);
        }

        public void Melee(float speed = 1f)
        {
            // The trigger starts the animation and the float sets its playback rate. Pistol and
            // PickUp follow the same pattern with their own parameter names.
            _animator.SetTrigger("Melee");
            _animator.SetFloat("AttackSpeed", speed);
        }

        public void Pistol(float speed = 1f)
        {
            _animator.SetTrigger("Pistol");
            _animator.SetFloat("AttackSpeed", speed);
        }

        public void PickUp(float speed = 1f)
        {
            _animator.SetTrigger("Pickup");
            _animator.SetFloat("PickupSpeed", speed);
        }

        public void OnMelee()
        {
            if (_onMelee != null)
            {
                _onMelee();
            }
        }

        public void OnPickUp()
        {
            if (_onPickUp != null)
            {
                _onPickUp();
            }
        }

        public void OnPistol()
        {
            if (_onPistol != null)
            {
                _onPistol();
            }
        }
    }
}
