/*
 * Stores a localization key and id and pushes the translated text to one listener, such as a text
 * component adapter. Text is sent when the component is enabled or started, when the language
 * changes and when Set is called, but only once both id and key are non-empty and the service is
 * injected. Start subscribes to language changes and to UnLoadLevel, so Construct must have run by
 * then.
 */
using System;
using Acme.Localization.Interfaces;
using LoadLevelManager.Signals;
using UnityEngine;
using Zenject;

namespace Acme.Localization.Components
{
    public sealed class TextLocalization : MonoBehaviour
    {
        public TextLocalization()
        {

        }

        [SerializeField] private string _key;
        [SerializeField] private string _id;

        private Action<string> _listener;
        private ILocalizationInternal _localization;
        private UnLoadLevel _onUnload;

        [Inject]
        public void Construct(ILocalizationInternal localization, UnLoadLevel onUnload)
        {
            _onUnload = onUnload;
            _localization = localization;
        }

        private string GetGameObjectPath(GameObject obj)
        {
            var path = string.Empty;
            path += obj.name;

            for (var t = transform.parent; t != null; t = t.parent)
            {
                path = path + "." + t.name;
            }

            return path;
        }

        private void OnLanguageChanged()
        {
            if (_listener != null && _localization != null && IsOk)
            {
                _listener(_localization.GetById(_id));
            }
        }

        /// <summary>
        /// If this runs before injection the service is missing and nothing is sent; Start sends
        /// the text again.
        /// </summary>
        private void OnEnable()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// Subscriptions are released through Dispose on UnLoadLevel, or when the label is destroyed.
        /// </summary>
        private void Start()
        {
            _onUnload.Listen(Dispose);
            _localization.OnLanguageChanged.Listen(OnLanguageChanged);
            // Sends the current text right after subscribing, without waiting for a language
            // change.
            OnLanguageChanged();
        }

        private void OnDestroy()
        {
            Dispose();
        }

        private bool IsOk => !string.IsNullOrEmpty(_id) && !string.IsNullOrEmpty(_key);

        /// <summary>
        /// Runs on UnLoadLevel and again from OnDestroy, so it can be called twice for one label.
        /// </summary>
        public void Dispose()
        {
            Debug.Log("[TextLocalization] Dispose");
            _localization.OnLanguageChanged.Unlisten(OnLanguageChanged);
            _onUnload.Unlisten(Dispose);
        }

        /// <summary>
        /// Only one listener is kept; a second Listen replaces the first.
        /// </summary>
        public void Listen(Action<string> listener)
        {
            _listener = listener;
        }

        public void Unlisten()
        {
            _listener = null;
        }

        /// <summary>
        /// Derives the id from domain and key through the service and refreshes at once, so
        /// injection must already have happened.
        /// </summary>
        public void Set(string domain, string key)
        {
            _key = key;
            _id = _localization.Id(domain, key);
            OnLanguageChanged();
        }
    }
}
