using UnityEngine;

namespace Other
{
    public static class ExtDebug
    {
        /// <summary>
        /// Draws the twelve edges of the box that a box cast reaches after distance along
        /// direction, its corners turned by orientation.
        /// </summary>
        public static void DrawBoxCastBox(Vector3 origin, Vector3 halfExtents, Quaternion orientation, Vector3 direction, float distance, Color color)
        {
            var center = origin + direction.normalized * distance;
            var corners = new Vector3[8];

            // Bit 1 picks the x side of a corner, bit 2 the y side, bit 4 the z side.
            for (var i = 0; i < corners.Length; i++)
            {
                var corner = new Vector3(
                    (i & 1) == 0 ? -halfExtents.x : halfExtents.x,
                    (i & 2) == 0 ? -halfExtents.y : halfExtents.y,
                    (i & 4) == 0 ? -halfExtents.z : halfExtents.z);
                corners[i] = center + orientation * corner;
            }

            // An edge joins two corners that differ in one side.
            for (var i = 0; i < corners.Length; i++)
            {
                for (var side = 1; side < corners.Length; side <<= 1)
                {
                    if ((i & side) == 0)
                    {
                        Debug.DrawLine(corners[i], corners[i | side], color);
                    }
                }
            }
        }
    }
}
