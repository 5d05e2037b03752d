/*
 * Debug overlay that applies fixed starting camera-control values in Start. Every frame it then
 * writes into text fields the zoom, distance and angles, a smoothed frame rate, and the number of
 * children under the zombie container.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prototype
{
    public class RefreshAmounts : MonoBehaviour
    {
        [SerializeField]
        private Text _fov;
        [SerializeField]
        private Text _distance;
        [SerializeField]
        private Text _x;
        [SerializeField]
        private Text _y;
        [SerializeField]
        private Text _fps;
        [SerializeField]
        private Text _zombies;
        [SerializeField]
        private Transform _zombiesContainer;
        [SerializeField]
        private CameraControls _controls;

        private float _delta;

        private void Start()
        {
            _controls.SetZoom(40);
            _controls.SetDistance(10);
            _controls.SetX(40);
            _controls.SetY(45);
        }

        private void Update()
        {
            Refresh();
            // Exponential moving average with weight 0.1: from 0.020 s with a 0.030 s frame it
            // becomes 0.021 s, shown as 48 fps. Refresh runs first, so on the very first frame it
            // divides by zero and shows infinity.
            _delta += (Time.unscaledDeltaTime - _delta) * 0.1f;
        }

        public void Refresh()
        {
            _fov.text = _controls.Zoom.ToString("F2");
            _distance.text = _controls.Distance.ToString("F2");
            _x.text = _controls.X.ToString("F0") + "°";
            _y.text = _controls.Y.ToString("F0") + "°";
            float fps = 1.0f / _delta;
            _fps.text = fps.ToString("F0");
            _zombies.text = _zombiesContainer.childCount.ToString("F0");
        }
        
    }
}
