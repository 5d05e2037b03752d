/*
 * Feeds TextLocalization's strings into a UI Text in the configured case, registering as its
 * listener in Awake.
 */
using Acme.Localization.Enums;
using UnityEngine;
using UnityEngine.UI;

namespace Acme.Localization.Components
{
    [RequireComponent(typeof(Text), typeof(TextLocalization))]
    public sealed class UiTextLocalization : MonoBehaviour
    {
        [SerializeField] private TextCase _case;
        
        private Text _label;
        private TextLocalization _localization;

        private void Awake()
        {
            _label = GetComponent<Text>();
            _localization = GetComponent<TextLocalization>();
            _localization.Listen(Refresh);
        }

        public void Refresh(string value)
        {
            // Refresh may be called before Awake has run; calling Awake here fetches the label and
            // registers the listener first.
            if (_label == null)
            {
                Awake();
            }

            _label.text = _case == TextCase.Normal ? value :
                          _case == TextCase.Upper ? value.ToUpperInvariant() : value.ToLowerInvariant();
        }
    }
}
