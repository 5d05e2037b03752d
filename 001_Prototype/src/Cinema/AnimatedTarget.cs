/*
 * Drives a CharacterController from the Animator's root motion. Each OnAnimatorMove turns the
 * frame's deltaPosition into a velocity and hands it to SimpleMove.
 */
using UnityEngine;

namespace Cinema
{
    public class AnimatedTarget : MonoBehaviour
    {
        private Animator _animationController;
        private CharacterController _character;

        [SerializeField] private bool _root;

        private void Awake()
        {
            _animationController = GetComponent<Animator>();
            _character = GetComponent<CharacterController>();
        }

        public void OnAnimatorMove()
        {
            D.Log("ANIMATOR");
            var motion = _animationController.deltaPosition;
            var velocity = _character.velocity;
            // Dividing by the frame time turns a per-frame offset into units per second: a 0.1
            // step over 0.02 s gives 5.
            var speed = motion / Time.deltaTime;
            speed.y = velocity.y;
            
            if (_root)
                _character.SimpleMove(motion / Time.deltaTime);
            else
                _character.SimpleMove(speed);
        }
    }
}
