// Stand-in for Unity's Transform and RectTransform: a parent chain with local position, rotation and
// scale, and the world values worked out through it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [SerializeField]
        private Vector3 _localPosition;

        [SerializeField]
        private Quaternion _localRotation = Quaternion.identity;

        [SerializeField]
        private Vector3 _localScale = Vector3.one;

        private Transform _parent;

        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Vector3 localEulerAngles => _localRotation.eulerAngles;

        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent == null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        internal Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public int childCount => Children.Count;

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        /// <summary>
        /// With worldPositionStays the world position, rotation and scale are kept, else the local
        /// ones. The object's active state in the hierarchy follows its new parent.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _parent)
            {
                return;
            }

            var go = gameObject;
            var wasActive = go.activeInHierarchy;
            var worldPosition = position;
            var worldRotation = rotation;
            var worldScale = lossyScale;

            Link(parent);

            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                var parentScale = parent == null ? Vector3.one : parent.lossyScale;
                _localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }

            if (wasActive != go.activeInHierarchy)
            {
                PlayerLoop.ActiveChanged(go);
            }
        }

        /// <summary>
        /// Moves this transform under parent (at the end of its children), or to the scene's roots.
        /// </summary>
        internal void Link(Transform parent)
        {
            if (_parent != null)
            {
                _parent.Children.Remove(this);
            }
            else
            {
                PlayerLoop.Roots.Remove(gameObject);
            }

            _parent = parent;
            if (parent != null)
            {
                parent.Children.Add(this);
            }
            else
            {
                PlayerLoop.Roots.Add(gameObject);
            }
        }

        /// <summary>
        /// Leaves the parent without becoming a root (for a destroyed object).
        /// </summary>
        internal void Unlink()
        {
            if (_parent != null)
            {
                _parent.Children.Remove(this);
            }
            else
            {
                PlayerLoop.Roots.Remove(gameObject);
            }

            _parent = null;
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            var local = _localPosition + _localRotation * Vector3.Scale(_localScale, position);
            return _parent == null ? local : _parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            var local = _parent == null ? position : _parent.InverseTransformPoint(position);
            var unrotated = Quaternion.Inverse(_localRotation) * (local - _localPosition);
            return new Vector3(unrotated.x / _localScale.x, unrotated.y / _localScale.y, unrotated.z / _localScale.z);
        }

        /// <summary>
        /// Turns about the object's own axis (Space.Self).
        /// </summary>
        public void Rotate(Vector3 axis, float angle)
        {
            _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis);
        }

        /// <summary>
        /// Points forward at the target with world up; a target at the own position leaves the
        /// rotation as it is.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.sqrMagnitude < 1e-10f)
            {
                return;
            }

            rotation = Quaternion.LookRotation(direction, Vector3.up);
        }
    }

    /// <summary>
    /// A UI transform: its rect is its size, centred on its position.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        [SerializeField]
        private Vector2 _sizeDelta = new Vector2(100f, 100f);

        public Rect rect => new Rect(-_sizeDelta.x * 0.5f, -_sizeDelta.y * 0.5f, _sizeDelta.x, _sizeDelta.y);
    }
}
