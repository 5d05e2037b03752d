// Stand-in for DOTween's DOTween class: makes float tweens, kills tweens by target, and steps every active tween once a frame.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();

        /// <summary>Tweens from the getter's value at the first step to endValue.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new Tweener(duration, () =>
            {
                var start = getter();
                return t => setter(start + (endValue - start) * t);
            }));
        }

        /// <summary>Kills every tween whose target is the given object; returns how many.</summary>
        public static int Kill(object target)
        {
            var killed = Tweens.FindAll(t => Equals(t.Target, target));

            foreach (var tween in killed)
            {
                Remove(tween);
            }

            return killed.Count;
        }

        /// <summary>
        /// Called by the player loop once a frame. Tweens made while stepping start next frame;
        /// a tween whose target is a destroyed Unity object is killed silently.
        /// </summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in Tweens.ToArray())
            {
                if (!tween.Active)
                {
                    continue;
                }

                if (tween.Target is UnityEngine.Object unityObject && !unityObject)
                {
                    Remove(tween);
                    continue;
                }

                tween.Step(deltaTime);
            }
        }

        internal static Tweener Add(Tweener tween)
        {
            Tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tween.Active = false;
            Tweens.Remove(tween);
        }
    }
}
