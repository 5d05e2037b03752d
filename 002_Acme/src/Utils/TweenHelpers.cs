using DG.Tweening;
using UnityEngine;

namespace Acme.Utils
{
    public static class TweenHelpers
    {
        /// <summary>
        /// Tweens the group's alpha to the value; the group is the tween's target, so DOKill on
        /// it stops the fade.
        /// </summary>
        public static Tweener DoAlpha(this CanvasGroup group, float to, float duration)
        {
            var tween = DOTween.To(() => group.alpha, x => group.alpha = x, to, duration);
            tween.SetTarget(group);
            return tween;
        }
    }
}
