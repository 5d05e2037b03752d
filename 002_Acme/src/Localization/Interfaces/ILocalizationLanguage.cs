using Acme.Localization.Enums;

namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// The current language and the ones to move through.
    /// </summary>
    public interface ILocalizationLanguage
    {
        Language CurrentLanguage { get; }
        void NextLanguage();
    }
}
