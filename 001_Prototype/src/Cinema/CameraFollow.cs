/*
 * Moves a camera rig root after a followed transform or, while the user drags, toward a point
 * panned by mouse movement. BeginDrag must come before OnDrag, because it sets the drag origin and
 * seeds the pan target from the root's current position. LateUpdate eases the root toward
 * whichever target applies. It ends dragging once either joystick axis goes past 0.1.
 */
using Acme.Joys;
using UnityEngine;
using Zenject;

namespace Cinema
{
    public class CameraFollow : MonoBehaviour
    {
        [SerializeField] private Camera _camera;
        [SerializeField] private Transform _root;
        [SerializeField] private Transform _follow;
        [SerializeField] private bool _dragging;
        [SerializeField] private float _speed = 2;
        [SerializeField] private float _smooth;

        [Inject] private JoysPlayer _joys;

        private Vector3 _dragOrigin;

        private float _sin;
        private float _cos;

        private Vector3 _lookAt;
        private Vector3 _previous;

        private void Awake()
        {
            // The sine and cosine of a fixed 45 degrees are computed once. Convert uses them to
            // rotate drag input into world axes.
            _sin = Mathf.Sin(45f * Mathf.Deg2Rad);
            _cos = Mathf.Cos(45f * Mathf.Deg2Rad);
            // The first frame interpolates from where the root stands.
            _previous = _root.position;
        }

        public void BeginDrag()
        {
            _dragOrigin = Input.mousePosition;
            _dragging = true;
            _lookAt = _root.position;
        }

        public void OnDrag()
        {
            var position = _camera.ScreenToViewportPoint(Input.mousePosition - _dragOrigin);
            // The origin moves on every call, so each call adds only the movement since the
            // previous call.
            _dragOrigin = Input.mousePosition;

            var vector = Convert(position);

            _lookAt += vector;
        }

        public void Reset()
        {
            _dragging = false;
        }

        private void LateUpdate()
        {
            // Each frame closes a fixed fraction of the remaining gap, a quarter while dragging,
            // so the easing is per frame rather than per second.
            if (_dragging)
                _root.position = Vector3.Lerp(_previous, _lookAt , .25f);
            else
                _root.position = Vector3.Lerp(_previous, _follow.position, _smooth);

            _previous = _root.position;
            
            if (Mathf.Abs(_joys.Straight.Value) > 0.1f || Mathf.Abs(_joys.Sideways.Value) > 0.1f)
            {
                Reset();
            }
        }

        /// <summary>
        /// Rotates the viewport delta by 45 degrees onto the XZ plane and scales it by _speed. With
        /// x 0.1, y 0 and _speed 2, it gives about (0.141, 0, 0.141).
        /// </summary>
        private Vector3 Convert(Vector3 vector)
        {
            vector.Set(
                (vector.x * _cos - vector.y * _sin) * _speed, 
                0f, 
                (vector.x * _sin + vector.y * _cos) * _speed
            );
            return vector;
        }
    }
}
