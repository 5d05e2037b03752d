/*
 * Turns two-axis input into facing and a smoothed run speed for the character animator. Refresh
 * ramps speed up from zero over half a second after input resumes and decays it when input stops.
 * Goto feeds Refresh a unit direction toward a target and returns the remaining horizontal
 * distance.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Prototype
{
    public class ManView : MonoBehaviour
    {
        [SerializeField]
        private Transform _transform;
        [SerializeField]
        private ManAnimator _animator;
        
        private float _previous;
        private float _start;
        private float _speed;

        public void Listen()
        {
        }

        public void Unlisten()
        {
        }

        [UsedImplicitly]
        public void Refresh(float xAxis, float yAxis, bool rotate = true)
        {
            var direction = new Vector3(xAxis, 0f, yAxis);
            _animator.LookAt(_transform.position + direction);

            float length = direction.magnitude;
            // Input below 0.01 counts as released. Speed then decays 5% per call (1.0, 0.95,
            // 0.9025), and _start is reset so the next press ramps up from zero.
            if (length < 0.01f)
            {
                length = _previous * 0.95f;
                _speed = length;
                _start = Time.realtimeSinceStartup;
            }
            else
            {
                if (rotate)
                {
                    _transform.Rotate(new Vector3(0f, 1f, 0f), 45f);
                }
                // Lerp clamps its factor to 0..1. With full input (length 1), speed is 0.5 a
                // quarter second after the last idle call and 1 from half a second on.
                _speed = Mathf.Lerp(0, length, (Time.realtimeSinceStartup - _start) * 2);
            }

            _animator.Run(_speed);
            _previous = _speed;
        }

        public float Goto(Transform goal)
        {
            Vector3 diff = goal.position - _transform.position;
            // Zeroing y keeps the distance horizontal. A target straight above gives a zero
            // vector, which Refresh treats as released input.
            diff.y = 0;
            Vector3 norm = diff.normalized;

            Refresh(norm.x, norm.z, false);
            
            return diff.magnitude;
        }
    }
}
