// Stand-in for Unity's physics queries: BoxCollider and CharacterController as colliders (a
// controller's capsule taken as its upright bounding box), OverlapBox as an oriented box test and
// OverlapSphere, and CharacterController.SimpleMove on the ground plane.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        [SerializeField]
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>
        /// The collider's box in world space: centre, half sizes along its axes, and its rotation.
        /// </summary>
        internal abstract void WorldBox(out Vector3 center, out Vector3 halfExtents, out Quaternion rotation);
    }

    public class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 _center;

        [SerializeField]
        private Vector3 _size = Vector3.one;

        public Vector3 center
        {
            get => _center;
            set => _center = value;
        }

        public Vector3 size
        {
            get => _size;
            set => _size = value;
        }

        internal override void WorldBox(out Vector3 center, out Vector3 halfExtents, out Quaternion rotation)
        {
            center = transform.TransformPoint(_center);
            var scale = transform.lossyScale;
            halfExtents = new Vector3(Mathf.Abs(_size.x * scale.x), Mathf.Abs(_size.y * scale.y), Mathf.Abs(_size.z * scale.z)) * 0.5f;
            rotation = transform.rotation;
        }
    }

    public class CharacterController : Collider
    {
        [SerializeField]
        private float _radius = 0.5f;

        [SerializeField]
        private float _height = 2f;

        [SerializeField]
        private Vector3 _center;

        public Vector3 center
        {
            get => _center;
            set => _center = value;
        }

        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Moves by speed * deltaTime on the ground plane (the vertical part is dropped, the height
        /// kept) and keeps that as its velocity. A disabled controller does not move.
        /// </summary>
        public bool SimpleMove(Vector3 speed)
        {
            if (!enabled)
            {
                return false;
            }

            // Unlike Unity's SimpleMove, no gravity is applied here and no collider blocks the
            // move. True only means the controller was enabled, whereas Unity returns whether the
            // controller is grounded.
            var flat = new Vector3(speed.x, 0f, speed.z);
            transform.position += flat * Time.deltaTime;
            velocity = flat;
            return true;
        }

        internal override void WorldBox(out Vector3 center, out Vector3 halfExtents, out Quaternion rotation)
        {
            center = transform.TransformPoint(_center);
            var scale = transform.lossyScale;
            var radius = _radius * Mathf.Abs(scale.x > scale.z ? scale.x : scale.z);
            var half = _height * 0.5f * Mathf.Abs(scale.y);
            halfExtents = new Vector3(radius, half > radius ? half : radius, radius);
            rotation = Quaternion.identity;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Enabled colliders of active scene objects, with their layer in the mask, that the
        /// oriented box touches.
        /// </summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            var found = new List<Collider>();
            foreach (var collider in Colliders(layerMask))
            {
                collider.WorldBox(out var otherCenter, out var otherHalf, out var otherRotation);
                if (BoxesOverlap(center, halfExtents, orientation, otherCenter, otherHalf, otherRotation))
                {
                    found.Add(collider);
                }
            }

            return found.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var found = new List<Collider>();
            foreach (var collider in Colliders(layerMask))
            {
                collider.WorldBox(out var boxCenter, out var half, out var rotation);
                var local = Quaternion.Inverse(rotation) * (position - boxCenter);
                var outside = new Vector3(
                    Mathf.Abs(local.x) > half.x ? Mathf.Abs(local.x) - half.x : 0f,
                    Mathf.Abs(local.y) > half.y ? Mathf.Abs(local.y) - half.y : 0f,
                    Mathf.Abs(local.z) > half.z ? Mathf.Abs(local.z) - half.z : 0f);
                if (outside.sqrMagnitude <= radius * radius)
                {
                    found.Add(collider);
                }
            }

            return found.ToArray();
        }

        private static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (var go in PlayerLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }

                foreach (var collider in go.GetComponents<Collider>())
                {
                    if (collider.enabled)
                    {
                        yield return collider;
                    }
                }
            }
        }

        /// <summary>
        /// Separating axis test of two oriented boxes: the three axes of each and their nine cross products.
        /// </summary>
        private static bool BoxesOverlap(Vector3 centerA, Vector3 halfA, Quaternion rotationA, Vector3 centerB, Vector3 halfB, Quaternion rotationB)
        {
            var axesA = new[] { rotationA * Vector3.right, rotationA * Vector3.up, rotationA * Vector3.forward };
            var axesB = new[] { rotationB * Vector3.right, rotationB * Vector3.up, rotationB * Vector3.forward };
            var extentsA = new[] { halfA.x, halfA.y, halfA.z };
            var extentsB = new[] { halfB.x, halfB.y, halfB.z };
            var between = centerB - centerA;

            var axes = new List<Vector3>(axesA);
            axes.AddRange(axesB);
            foreach (var a in axesA)
            {
                foreach (var b in axesB)
                {
                    axes.Add(Vector3.Cross(a, b));
                }
            }

            foreach (var axis in axes)
            {
                if (axis.sqrMagnitude < 1e-8f)
                {
                    continue;
                }

                var reachA = 0f;
                var reachB = 0f;
                for (var i = 0; i < 3; i++)
                {
                    reachA += extentsA[i] * Mathf.Abs(Vector3.Dot(axesA[i], axis));
                    reachB += extentsB[i] * Mathf.Abs(Vector3.Dot(axesB[i], axis));
                }

                if (Mathf.Abs(Vector3.Dot(between, axis)) > reachA + reachB)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
