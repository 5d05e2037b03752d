using Acme.Localization.Components;
using Survival.Views;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Prefabs
{
    /// <summary>
    /// The pause window: close, volume and sensitivity sliders, language, the vibration and
    /// graphics on/off pairs, and its localized labels.
    /// </summary>
    public static class PausePrefab
    {
        /// <summary>
        /// Each key names both the text object and, with "Pause." in front, its localization id, so
        /// "Volume" becomes "Pause.Volume".
        /// </summary>
        private static readonly string[] Labels = { "Title", "Volume", "Sensitivity", "Vibration", "Graphics", "Language" };

        public static UIPauseView Build()
        {
            GameObject root = Ui.Asset("_pauseView");
            root.AddComponent<CanvasGroup>();
            Ui.Image(root, "PauseBackground");
            UIPauseView view = root.AddComponent<UIPauseView>();

            foreach (string key in Labels)
            {
                Label(root, key);
            }

            // Field names must match UIPauseView's fields exactly, "_sensivity" spelling included;
            // a name it lacks makes Serialized.Set throw.
            Serialized.Set(view, "_close", Buttons.Simple(root, "_close", "Close"));
            Serialized.Set(view, "_volume", Ui.Slider(root, "_volume"));
            Serialized.Set(view, "_sensivity", Ui.Slider(root, "_sensivity"));
            Serialized.Set(view, "_language", Buttons.Simple(root, "_language", "Language"));
            Serialized.Set(view, "_vibrationOn", Buttons.Simple(root, "_vibrationOn", "VibrationOn"));
            Serialized.Set(view, "_vibrationOff", Buttons.Simple(root, "_vibrationOff", "VibrationOff"));
            Serialized.Set(view, "_graphicsOn", Buttons.Simple(root, "_graphicsOn", "GraphicsOn"));
            Serialized.Set(view, "_graphicsOff", Buttons.Simple(root, "_graphicsOff", "GraphicsOff"));

            return view;
        }

        /// <summary>
        /// A text that shows the string "Pause.{key}" of the current language.
        /// </summary>
        private static void Label(GameObject root, string key)
        {
            Text text = Ui.Text(root, key);
            TextLocalization localization = text.gameObject.AddComponent<TextLocalization>();
            // _key takes the bare key and _id the prefixed one; both are set before
            // UiTextLocalization is added.
            Serialized.Set(localization, "_key", key);
            Serialized.Set(localization, "_id", "Pause." + key);
            text.gameObject.AddComponent<UiTextLocalization>();
        }
    }
}
