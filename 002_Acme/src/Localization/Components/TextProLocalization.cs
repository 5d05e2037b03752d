/*
 * Feeds TextLocalization's strings into a TextMeshPro label in the configured case. It registers
 * in OnEnable, replacing any other listener on the same TextLocalization.
 */
using Acme.Localization.Enums;
using TMPro;
using UnityEngine;

namespace Acme.Localization.Components
{
    [RequireComponent(typeof(TextMeshPro))]
    [RequireComponent(typeof(TextLocalization))]
    public sealed class TextProLocalization : MonoBehaviour
    {
        [SerializeField] private TextCase _case;
        private TextMeshPro _label;

        public TextProLocalization()
        {

        }

        private void OnEnable()
        {
            _label = GetComponent<TextMeshPro>();
            GetComponent<TextLocalization>().Listen(Refresh);
        }

        private void Refresh(string value)
        {
            // Case changes use the invariant culture; any TextCase other than Normal or Upper
            // gives lower case.
            _label.text = _case == TextCase.Normal ? value :
                _case == TextCase.Upper ? value.ToUpperInvariant() : value.ToLowerInvariant();
        }
    }
}
