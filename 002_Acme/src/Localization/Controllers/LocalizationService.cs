/*
 * Turns the serialized strings of each language into a lookup by language and then by id, and
 * answers every request by building the id and reading it in the language that
 * ILocalizationLanguage reports at the moment of the call. A language change therefore needs no
 * rebuild here, and no string is ever missing: the id stands in for it.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Localization.Enums;
using Acme.Localization.Interfaces;
using Acme.Localization.Models;
using Acme.Localization.Signals;

namespace Acme.Localization.Controllers
{
    /// <summary>
    /// Answers ids in the current language of ILocalizationLanguage; an id the language lacks
    /// reads as the id itself.
    /// </summary>
    public class LocalizationService : ILocalizationInternal
    {
        private readonly Dictionary<Language, Dictionary<string, string>> _strings;
        private readonly ILocalizationLanguage _language;

        public LocalizationSignal.OnLanguageChanged OnLanguageChanged { get; }

        public LocalizationService(LanguageStrings[] strings, ILocalizationLanguage language,
            LocalizationSignal.OnLanguageChanged onLanguageChanged)
        {
            // ToDictionary throws on a repeated language or on a repeated id within one language,
            // so both must be unique in the installer's data.
            _strings = strings.ToDictionary(s => s.Language, s => s.Strings.ToDictionary(e => e.Id, e => e.Text));
            _language = language;
            OnLanguageChanged = onLanguageChanged;
        }

        public string Get(string domainKey)
        {
            return GetById(domainKey);
        }

        public string Get(string domain, string key)
        {
            return GetById(Id(domain, key));
        }

        public string Id(string domain, string key)
        {
            // Domain "menu" and key "play" give "menu.play", the same form that Get(domainKey)
            // expects whole.
            return domain + "." + key;
        }

        public string GetById(string id)
        {
            Dictionary<string, string> strings;
            string text;

            // The language is read on every call; if it has no strings at all or lacks the id, the
            // id itself comes back, so "menu.play" shows as "menu.play".
            if (_strings.TryGetValue(_language.CurrentLanguage, out strings) && strings.TryGetValue(id, out text))
            {
                return text;
            }

            return id;
        }
    }
}
