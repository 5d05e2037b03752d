/*
 * Removes every child of a transform, deferred while playing and immediately in edit mode.
 */
using UnityEngine;

namespace Acme.Helpers
{
    public static class TransformHelpers
    {
        public static void DestroyChildren(this Transform transform)
        {
            var runtime = Application.isPlaying;

            while (transform.childCount != 0)
            {
                var child = transform.GetChild(0);

                if (runtime)
                {
                    // Destroy only takes effect at the end of the frame, so the child is detached
                    // first to make childCount drop and let the loop end; DestroyImmediate removes
                    // it at once.
                    child.parent = null;
                    Object.Destroy(child.gameObject);
                }
                else
                {
                    Object.DestroyImmediate(child.gameObject);
                }
            }
        }
    }
}
