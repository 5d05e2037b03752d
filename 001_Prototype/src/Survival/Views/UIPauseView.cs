/*
 * Drives a pause settings window. Listen wires the close, volume, sensitivity, language, vibration
 * and graphics callbacks, and Unlisten clears the same eight controls. Vibration and graphics each
 * use a pair of buttons where only the one matching the current setting is active, and both
 * buttons of a pair fire the same callback. Show fades the root in to a translucent 0.75 while
 * making child groups fully opaque; Hide fades every group out before the base hide runs.
 */
using Acme.Gui;
using Acme.Helpers;
using Acme.Utils;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views
{
    public class UIPauseView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _close;

        [SerializeField]
        private Slider _volume;

        [SerializeField]
        private Slider _sensivity;

        [SerializeField]
        private UISimpleButton _language;

        [SerializeField]
        private UISimpleButton _vibrationOn;

        [SerializeField]
        private UISimpleButton _vibrationOff;

        [SerializeField]
        private UISimpleButton _graphicsOn;

        [SerializeField]
        private UISimpleButton _graphicsOff;

        public void Listen(
            Action onClose,
            Action<float> onVolume,
            Action<float> onSensivity,
            Action onLanguage,
            Action onVibrate,
            Action onGraphics)
        {
            _close.Listen(onClose);

            _volume.ListenChange(onVolume);

            _sensivity.ListenChange(onSensivity);

            _language.Listen(onLanguage);

            // Both buttons of a pair share one parameterless callback, so a press carries no
            // on/off value; SetVibration and SetGraphics decide which button of the pair is
            // visible.
            _vibrationOff.Listen(onVibrate);

            _vibrationOn.Listen(onVibrate);

            _graphicsOn.Listen(onGraphics);

            _graphicsOff.Listen(onGraphics);
        }

        /// <summary>
        /// Exactly one button of the pair is active: true shows _vibrationOn and hides
        /// _vibrationOff, false does the reverse.
        /// </summary>
        public void SetVibration(bool vibrate)
        {
            if (vibrate == true)
            {
                _vibrationOn.gameObject.SetActive(true);

                _vibrationOff.gameObject.SetActive(false);
            }
            else
            {
                _vibrationOn.gameObject.SetActive(false);

                _vibrationOff.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same pair swap as SetVibration, keyed on cellShader.
        /// </summary>
        public void SetGraphics(bool cellShader)
        {
            if (cellShader == true)
            {
                _graphicsOn.gameObject.SetActive(true);

                _graphicsOff.gameObject.SetActive(false);
            }
            else
            {
                _graphicsOn.gameObject.SetActive(false);

                _graphicsOff.gameObject.SetActive(true);
            }
        }

        public override void Show(Action listen)
        {
            base.Show(listen);

            var canvasGroup = GetComponent<CanvasGroup>();

            // The root starts at 0.1 and fades to 0.75 over 0.35 seconds, so the window stays
            // partly see-through.
            canvasGroup.alpha = 0.1f;

            canvasGroup.DoAlpha(0.75f, 0.35f);

            // GetComponentsInChildren also returns the root's own CanvasGroup, so the root is
            // skipped in this loop.
            var items = GetComponentsInChildren<CanvasGroup>();

            foreach (var item in items)
            {
                if (item != canvasGroup)
                {
                    // Child groups are set back to full opacity, since Hide leaves every one of
                    // them faded to 0.
                    item.alpha = 1;
                }
            }
        }

        /// <summary>
        /// The root group and every child group each fade to zero over 0.2 seconds; base.Hide runs
        /// once, when the root's fade is done.
        /// </summary>
        public override void Hide(Action onComplete)
        {
            var group = GetComponent<CanvasGroup>();

            group.DoAlpha(0, 0.2f).OnComplete(() =>
            {
                base.Hide(onComplete);
            });

            // This loop also reaches the root group, which is set to 0.75 and given its own fade
            // next to the one above; every group starts fading from 0.75, matching where Show
            // leaves the root.
            var items = GetComponentsInChildren<CanvasGroup>();

            foreach (var item in items)
            {
                item.alpha = 0.75f;

                item.DoAlpha(0, 0.2f);
            }
        }

        /// <summary>
        /// Mirrors Listen one for one, covering both buttons of each pair.
        /// </summary>
        public override void Unlisten()
        {
            _close.Unlisten();

            _volume.UnlistenAll();

            _sensivity.UnlistenAll();

            _language.Unlisten();

            _vibrationOff.Unlisten();

            _vibrationOn.Unlisten();

            _graphicsOn.Unlisten();

            _graphicsOff.Unlisten();
        }

        public void SetSensivity(float value)
        {
            _sensivity.value = value;
        }

        public void SetVolume(float value)
        {
            _volume.value = value;
        }
    }
}
