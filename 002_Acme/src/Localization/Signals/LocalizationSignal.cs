using Zenject;

namespace Acme.Localization.Signals
{
    public static class LocalizationSignal
    {
        /// <summary>
        /// Fired whenever the current language is set.
        /// </summary>
        public class OnLanguageChanged : Signal<OnLanguageChanged>
        {
        }
    }
}
