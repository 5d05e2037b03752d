// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions: SetTarget, OnComplete and Kill on a tween.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>The target is what DOKill and DOTween.Kill find the tween by.</summary>
        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.Target = target;
            return t;
        }

        /// <summary>Called once when the tween reaches its end; not when it is killed.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.Completed = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is, without OnComplete.</summary>
        public static void Kill(this Tween t)
        {
            DOTween.Remove(t);
        }
    }
}
