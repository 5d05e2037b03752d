/*
 * Swipe area that turns pointer movement into axis values. OnDrag keeps the latest pointer event,
 * and each LateUpdate sends its frame delta scaled by 0.1 and by the sensitivity, or zero when no
 * drag is held. OnActivityPresed lets other code supply an event and a sensitivity.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Acme.Joys.Ui
{
    public class Touchpad : MonoBehaviour, IJoypad, IDragHandler, IEndDragHandler
    {
        private Action<float> _axisX;
        private Action<float> _axisY;
        private PointerEventData _eventData;
        private float _sens = 1;

        public Action OnTouch;

        public void Listen(Action<float> X, Action<float> Y)
        {
            _axisX = X;
            _axisY = Y;
        }

        public void Unlisten()
        {
            _axisX = null;
            _axisY = null;
        }

        public void OnActivityPresed(PointerEventData eventData, float sens)
        {
            if (OnTouch != null)
            {
                OnTouch();
            }

            // A null event resets sensitivity to 1; otherwise the given value holds until the next
            // call, as OnDrag never changes it.
            _sens = eventData != null ? sens : 1f;
            _eventData = eventData;
        }

        private void LateUpdate()
        {
            if (_eventData != null)
            {
                // With a delta of (20, -10) and sensitivity 2, listeners receive (4, -2).
                Notify(_eventData.delta.x * 0.1f, _eventData.delta.y * 0.1f);
            }
            else
            {
                Notify(0, 0);
            }
        }

        private void Notify(float x, float y)
        {
            if (_axisX != null)
            {
                _axisX(x * _sens);
            }

            if (_axisY != null)
            {
                _axisY(y * _sens);

            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            _eventData = eventData;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _eventData = null;
        }
    }
}
