/*
 * Public ILocalization facade that forwards text lookups and language-change subscriptions to the
 * internal localization service, exposing only Get, Listen and Unlisten.
 */
using System;
using Acme.Localization.Interfaces;
using Zenject;

namespace Acme.Localization.Controllers
{
    public class LocalizationManager : ILocalization
    {
        private readonly ILocalizationInternal _localizationInternal;

        [Inject]
        public LocalizationManager(ILocalizationInternal localizationInternal)
        {
            _localizationInternal = localizationInternal;
        }

        public string Get(string domainKey)
        {
            return _localizationInternal.Get(domainKey);
        }

        public string Get(string domain, string key)
        {
            return _localizationInternal.Get(domain, key);
        }
        
        public void Listen(Action listener)
        {
            _localizationInternal.OnLanguageChanged.Listen(listener);
        }

        public void Unlisten(Action listener)
        {
            _localizationInternal.OnLanguageChanged.Unlisten(listener);
        }
    }
}
