// Stand-in for DOTween's ShortcutExtensions: DOKill on a component and DOLookAt on a transform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Kills the tweens that have this component as target; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        /// <summary>
        /// Turns the transform, from its rotation at the first step, to look from its position at
        /// that time toward the given point.
        /// </summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            return DOTween.Add(new Tweener(duration, () =>
            {
                var from = target.rotation;
                var to = Quaternion.LookRotation(towards - target.position);
                return t => target.rotation = Quaternion.Slerp(from, to, t);
            })).SetTarget(target);
        }
    }
}
