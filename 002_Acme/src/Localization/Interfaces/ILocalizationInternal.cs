using Acme.Localization.Signals;

namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// The localization service: ids are "domain.key", and a missing id reads as itself.
    /// </summary>
    public interface ILocalizationInternal
    {
        LocalizationSignal.OnLanguageChanged OnLanguageChanged { get; }
        string Get(string domainKey);
        string Get(string domain, string key);
        string Id(string domain, string key);
        string GetById(string id);
    }
}
