/*
 * Extension methods that switch a GameObject on or off, either directly or through one of its
 * MonoBehaviours. Each call does nothing when the target is null; Unity's overloaded equality also
 * treats destroyed objects as null, so those are skipped too.
 */
using UnityEngine;

namespace Acme.Helpers
{
    public static class GameObjectHelpers
    {
        public static void Activate(this MonoBehaviour monoBehaviour)
        {
            if (monoBehaviour != null)
            {
                monoBehaviour.gameObject.SetActive(true);
            }
        }

        public static void Deactivate(this MonoBehaviour monoBehaviour)
        {
            if (monoBehaviour != null)
            {
                monoBehaviour.gameObject.SetActive(false);
            }
        }

        public static void Activate(this GameObject gameObject)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(true);
            }
        }

        public static void Deactivate(this GameObject gameObject)
        {
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }

    }
}
