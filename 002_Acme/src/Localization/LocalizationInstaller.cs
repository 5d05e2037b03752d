using System.Linq;
using Acme.Localization.Controllers;
using Acme.Localization.Models;
using Acme.Localization.Signals;
using UnityEngine;
using Zenject;

namespace Acme.Localization
{
    /// <summary>
    /// Binds the strings of every language, the language detector over those languages, the
    /// localization service and its facade, and the language change signal.
    /// </summary>
    public class LocalizationInstaller : MonoInstaller
    {
        [SerializeField]
        private LanguageStrings[] _languages;

        public override void InstallBindings()
        {
            Container.DeclareSignal<LocalizationSignal.OnLanguageChanged>();
            Container.BindInstance(_languages);
            // The languages to choose from are the ones the strings hold, in their order.
            Container.BindInstance(_languages.Select(l => l.Language).ToArray());
            Container.BindInterfacesAndSelfTo<LanguageGroups>().AsSingle();
            Container.BindInterfacesAndSelfTo<LanguageDetector>().AsSingle();
            Container.BindInterfacesAndSelfTo<LocalizationService>().AsSingle();
            Container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
        }
    }
}
