/*
 * Floating on-screen joystick. Pressing moves the touch graphic under the finger, recenters the
 * knob and fades the graphic in; dragging moves the knob, clamped to _radius, and stores the
 * offset scaled to the range -1 to 1. While dragging, Update sends that offset to the x and y
 * listeners every frame; releasing sends zero once and fades the graphic out.
 */
using System;
using Acme.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Acme.Joys.Ui
{
    public class Stick : MonoBehaviour, IJoypad, IDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private CanvasGroup _touchObject;
        private RectTransform _touchTransform;
        [SerializeField] private Transform _stick;
        private Action<float> _axisX;
        private Action<float> _axisY;
        [SerializeField] private float _radius = 80;
        private Vector3 _min = new Vector3();
        private Vector3 _max = new Vector3();
        private Vector3 _offset;

        public Action OnTouch;
        private PointerEventData _eventData;

        private Vector2 _touchPosition;
        private bool _drag;
        private Vector2 _move;

        private void Awake()
        {
            _touchTransform = (RectTransform) _touchObject.transform;

            _min.Set(-_radius, -_radius, 0);
            _max.Set(_radius, _radius, 0);
        }

        public void Listen(Action<float> x, Action<float> y)
        {
            _axisX = x;
            _axisY = y;
        }

        public void Unlisten()
        {
            _axisX = null;
            _axisY = null;
        }

        private void Update()
        {
            // Reporting runs every frame, not only on drag events, so a stick held still keeps
            // sending its last offset.
            if (_drag)
            {
                Notify(_move.x, _move.y);
            }
            
        }

        private void Notify(float x, float y)
        {
            if (_axisX != null)
            {
                _axisX(x);
            }
            
            if (_axisY != null)
            {
                _axisY(y);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (OnTouch != null)
            {
                OnTouch();
            }

            _touchTransform.position = eventData.position;
            _stick.localPosition = Vector3.zero;

            // Stopping any running fade first keeps it from competing with the new one.
            _touchObject.DOKill();
            _touchObject.DoAlpha(1f, 0.35f);
            _drag = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Measures the pointer in the touch graphic's local space, so the offset is taken from
            // where the press began.
            var inputPos = _touchTransform.InverseTransformPoint(eventData.position);
            if (inputPos.magnitude < _radius)
            {
                _stick.localPosition = inputPos;
                // Inside the circle the offset is used as is: with radius 80, a point at (40, 0)
                // gives a move of (0.5, 0).
                _move = inputPos / _radius;
            }
            else
            {
                // Outside it the point is scaled back onto the circle: (160, 0) becomes (80, 0)
                // and a move of (1, 0).
                var realInputPosition = ((inputPos / inputPos.magnitude) * _radius);
                _stick.localPosition = realInputPosition;
                _move = realInputPosition / _radius;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StopMove();
        }

        /// <summary>
        /// Public so other code can reset the stick; listeners receive a single (0, 0).
        /// </summary>
        public void StopMove() {
            _drag = false;
            _move = Vector2.zero;
            Notify(0f, 0f);
            
            _touchObject.DOKill();
            _touchObject.DoAlpha(0f, 0.35f);
        }
    }
}
