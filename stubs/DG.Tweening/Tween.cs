// Stand-in for DOTween's Tween, Tweener and their delegates: a value moving to its end over a duration, stepped by DOTween.ManualUpdate.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// A running tween. Its start values are read at its first step, as DOTween does, and it
    /// leaves the active list when it completes or is killed.
    /// </summary>
    public abstract class Tween
    {
        private readonly float _duration;
        private readonly Func<Action<float>> _startup;
        private Action<float> _apply;
        private float _elapsed;

        internal object Target;
        internal TweenCallback Completed;

        /// <summary>False once completed or killed.</summary>
        internal bool Active = true;

        /// <summary>
        /// The startup reads the start values and gives back what applies an eased progress
        /// from 0 to 1.
        /// </summary>
        internal Tween(float duration, Func<Action<float>> startup)
        {
            _duration = duration;
            _startup = startup;
        }

        /// <summary>
        /// Advances by deltaTime with DOTween's default ease (OutQuad); at the end sets the end
        /// value, leaves the list and calls OnComplete once.
        /// </summary>
        internal void Step(float deltaTime)
        {
            if (_apply == null)
            {
                _apply = _startup();
            }

            _elapsed += deltaTime;

            if (_elapsed >= _duration)
            {
                _apply(1f);
                DOTween.Remove(this);

                if (Completed != null)
                {
                    Completed();
                }

                return;
            }

            var t = _elapsed / _duration;
            _apply(1f - (1f - t) * (1f - t));
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Func<Action<float>> startup) : base(duration, startup)
        {
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
