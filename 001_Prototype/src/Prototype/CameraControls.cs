/*
 * Applies a set of camera settings to a perspective camera, an orthographic camera and a pivot
 * transform. Every setter stores its value and reapplies all the settings through Refresh, and
 * Awake applies the serialized values once at start.
 */
using DG.Tweening;
using UnityEngine;

namespace Prototype
{
    public class CameraControls : MonoBehaviour
    {
        [SerializeField] private Camera _persepctive;
        [SerializeField] private Camera _orthographic;
        [SerializeField] private Transform _handler;
        [SerializeField] private float _zoom = 1;
        [SerializeField] private Vector3 _amount = new Vector3(1, 0, 1);
        [SerializeField] private float _distance = 1;
        [SerializeField] private float _x = 0.33333334f;
        [SerializeField] private float _y = 0.25f;
        private Tweener _tweener;

        public float Zoom => _zoom;
        public float Distance => _distance;
        public float X => _x;
        public float Y => _y;

        private void Awake()
        {
            Refresh();
        }

        public void Refresh(float value)
        {

            _zoom = value;
            Refresh();
        }

        public void SetDistance(float value)
        {
            _distance = value;
            Refresh();
        }

        public void SetZoom(float value)
        {
            _zoom = value;
            Refresh();
        }

        public void Refresh()
        {
            // The same _zoom drives both the field of view in degrees and the orthographic half
            // height.
            _persepctive.fieldOfView = _zoom;
            _orthographic.orthographicSize = _zoom;
            // The offset scales a fixed direction; for example, _amount (1, 0, 1) with _distance 3
            // places the camera at local (3, 0, 3).
            _persepctive.transform.localPosition = _amount * _distance;
            _handler.rotation = Quaternion.Euler(_x, _y, 0);

        }

        public void SetX(float x)
        {
            _x = x;
            Refresh();
        }

        public void SetY(float y)
        {
            _y = y;
            Refresh();
        }
    }
}
