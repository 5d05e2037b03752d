/*
 * Holds the current language and fires OnLanguageChanged whenever it is set. The constructor maps
 * the device's system language through LanguageGroups to a substitute among the available
 * languages. PreviousLanguage and NextLanguage cycle through the array with wraparound and fire
 * the signal once more after the setter, so listeners hear two notifications per step.
 */
using System;
using Acme.Localization.Enums;
using Acme.Localization.Interfaces;
using Acme.Localization.Signals;
using UnityEngine;
using Zenject;

namespace Acme.Localization.Controllers
{
    public class LanguageDetector : ILocalizationLanguage
    {
        private Language _currentLanguage;
        private readonly LocalizationSignal.OnLanguageChanged _onLanguageChanged;

        public Language CurrentLanguage
        {
            get => _currentLanguage;
            set
            {
                _currentLanguage = value;
                _onLanguageChanged.Fire();
            }
        }

        public Language[] AvailableLanguages { get; private set; }

        [Inject]
        public LanguageDetector(Language[] languages, LanguageGroups groups,
            LocalizationSignal.OnLanguageChanged onLanguageChanged)
        {
            AvailableLanguages = languages;
            _onLanguageChanged = onLanguageChanged;
            
            var systemLanguage = LanguageGroups.Convert(Application.systemLanguage);
            // Assigning through the property already fires the signal during construction.
            CurrentLanguage = groups.FindSubstitution(AvailableLanguages, systemLanguage);
        }

        public void PreviousLanguage()
        {
            // With [En, Fr, De] and En current, index -1 wraps to 2, giving De; a language missing
            // from the array gives -2 + 3 = 1.
            var index = Array.IndexOf(AvailableLanguages, CurrentLanguage) - 1;
            if (index < 0)
            {
                index += AvailableLanguages.Length;
            }

            CurrentLanguage = AvailableLanguages[index];
            _onLanguageChanged.Fire();
        }

        public void NextLanguage()
        {
            var index = Array.IndexOf(AvailableLanguages, CurrentLanguage) + 1;
            // From De, index 3 % 3 = 0 gives En; the array must be non-empty, since a length of 0
            // makes the modulo divide by zero.
            CurrentLanguage = AvailableLanguages[index % AvailableLanguages.Length];
            _onLanguageChanged.Fire();
        }
    }
}
