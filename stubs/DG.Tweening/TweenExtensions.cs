// Stand-in for DOTween's TweenSettingsExtensions: SetTarget and OnComplete on a tween.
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
}
