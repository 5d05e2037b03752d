// Stand-in for Unity's Camera, Canvas, CanvasGroup and Screen: the values the game sets and reads,
// on a screen of fixed size; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField]
        private float _fieldOfView = 60f;

        [SerializeField]
        private float _orthographicSize = 5f;

        public float fieldOfView
        {
            get => _fieldOfView;
            set => _fieldOfView = value;
        }

        public float orthographicSize
        {
            get => _orthographicSize;
            set => _orthographicSize = value;
        }

        /// <summary>
        /// Screen pixels to 0..1 of the screen.
        /// </summary>
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField]
        private float _alpha = 1f;

        public float alpha
        {
            get => _alpha;
            set => _alpha = Mathf.Clamp01(value);
        }
    }

    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }
}
