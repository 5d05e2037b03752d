/*
 * Finds the game objects whose colliders overlap a box placed just ahead of a position, in the
 * facing given by a rotation and filtered by a layer mask, and can draw that same box for
 * debugging.
 */
using System.Collections.Generic;
using Other;
using UnityEngine;

namespace Prototype
{
    public class BoxCast
    {
        /// <summary>
        /// Cast clears and returns this same list on each call, so a caller that keeps the result
        /// past the next Cast must copy it.
        /// </summary>
        private readonly List<GameObject> _in = new List<GameObject>();
        private readonly LayerMask _mask;

        public BoxCast(LayerMask mask)
        {
            _mask = mask;
        }

        public List<GameObject> Cast(Vector3 position, Quaternion rotation, Vector3 size, float distance)
        {
            Vector3 normal = rotation.eulerAngles;

            // Moves the box forward along the yaw by its depth plus distance and raises it by
            // size.y. Pitch and roll are ignored.
            Vector3 displaced = new Vector3(
                Mathf.Sin(Mathf.Deg2Rad * normal.y) * (size.z + distance),
                size.y,
                Mathf.Cos(Mathf.Deg2Rad * normal.y) * (size.z + distance));

            _in.Clear();

            // OverlapBox takes half extents, so with the center pushed size.z + distance ahead,
            // the near face sits distance ahead; for example, size.z 0.5 and distance 1 at yaw 90
            // give a center offset of (1.5, size.y, 0).
            Collider[] coll = Physics.OverlapBox(position + displaced, size, rotation, _mask);

            foreach (Collider c in coll)
            {
                _in.Add(c.gameObject);
            }

            return _in;
        }

        public static void Draw(Vector3 position, Quaternion rotation, Vector3 size, float distance, Color color)
        {
            Vector3 normal = rotation.eulerAngles;

            Vector3 displaced = new Vector3(
                Mathf.Sin(Mathf.Deg2Rad * normal.y) * (size.z + distance),
                size.y,
                Mathf.Cos(Mathf.Deg2Rad * normal.y) * (size.z + distance));

            ExtDebug.DrawBoxCastBox(
                position + displaced,
                size,
                rotation,
                normal,
                0,
                color);


        }
    }



}
