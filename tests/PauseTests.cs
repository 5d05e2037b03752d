/*
 * Opens the pause window through Play's commands and checks several behaviours. These are the fade
 * alpha, the ad and banner log lines, the setting toggles and sliders, and the language switch.
 * They also cover how settings persist across a restart and what happens to the hunger status
 * while paused. Play.Init sets LANG to English for the whole run. The system-language test changes
 * LANG itself and puts the previous value back afterwards. The final test checks LanguageGroups
 * without starting the game.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using Host;
using Setting.Models;
using Survival.Models;
using Survival.Views;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PauseTests
    {
        private const string View = "Canvas/UI/_pauseView(Clone)";

        /// <summary>
        /// Captures the group alpha after PauseBackground in the view's own line and parses it with
        /// the invariant culture. If the line is missing, the captured value is empty and
        /// float.Parse throws.
        /// </summary>
        private static float Alpha(string show)
        {
            return float.Parse(Regex.Match(show, @"_pauseView\(Clone\) image PauseBackground group ([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void PauseFadesInPausesLogsTheAdsAndShowsTheSettings()
        {
            Play.Start();
            Status hunger = Play.Resolve<PlayerStatus>().Hunger;
            string show = null;
            string log = Play.Logged(() => show = Play.Run("click _pause"));

            Assert.Contains("[Advertise] Show Pause", log);
            Assert.Contains("[Banner] Show Middle", log);
            // Right after the click the fade has not reached its full 0.75; the assertion further
            // down shows it gets there within 15 frames.
            Assert.NotEqual(0.75f, Alpha(show));
            Assert.Contains(View + "/Title text \"Pause\"", show);
            Assert.Contains(View + "/_volume image Slider slider 1.00", show);
            Assert.Contains(View + "/_sensivity image Slider slider 0.50", show);
            Assert.Contains(View + "/_vibrationOn image VibrationOn button on", show);
            Assert.Contains(View + "/_graphicsOn image GraphicsOn button on", show);
            Assert.DoesNotContain("_vibrationOff", show);
            Assert.DoesNotContain("_graphicsOff", show);
            Assert.DoesNotContain("_playScreen(Clone)", show);

            int value = hunger.Value;
            Assert.Equal(0.75f, Alpha(Play.Run("frames 15")));
            // Hunger holds still while paused, even through the 15 fade frames.
            Assert.Equal(value, hunger.Value);
        }

        [Fact]
        public void TogglesFlipAndSlidersChangeTheSettings()
        {
            Play.Start();
            GameSettings settings = Play.Resolve<GameSettings>();
            // Each toggle click swaps its On button for the matching Off button, and the sliders
            // write straight into GameSettings.
            string show = Play.Run("click _pause", "click _vibrationOn", "click _graphicsOn", "slide _volume 0.3", "slide _sensivity 0.9");

            Assert.Contains(View + "/_vibrationOff image VibrationOff button on", show);
            Assert.Contains(View + "/_graphicsOff image GraphicsOff button on", show);
            Assert.DoesNotContain("_vibrationOn", show);
            Assert.DoesNotContain("_graphicsOn", show);
            Assert.False(settings.Vibration);
            Assert.False(settings.Graphics);
            Assert.Equal(0.3f, settings.Volume, 5);
            // The sensitivity setting is not the slider position: 0.9 on the slider reads back as
            // 1.4, while volume 0.3 reads back unchanged. Both are compared to five decimal
            // places.
            Assert.Equal(1.4f, settings.Sensitivity, 5);

            show = Play.Run("click _vibrationOff", "click _graphicsOff");
            Assert.Contains(View + "/_vibrationOn image VibrationOn button on", show);
            Assert.Contains(View + "/_graphicsOn image GraphicsOn button on", show);
            Assert.True(settings.Vibration);
            Assert.True(settings.Graphics);
        }

        [Fact]
        public void LanguageTurnsTheLabelsToTheNextLanguage()
        {
            Play.Start();
            string show = Play.Run("click _pause", "click _language");
            // From English the button moves to Russian; the next click below returns to English.
            Assert.Contains(View + "/Title text \"Пауза\"", show);
            Assert.Contains(View + "/Volume text \"Громкость\"", show);
            Assert.Contains(View + "/Language text \"Язык\"", show);

            show = Play.Run("click _language");
            Assert.Contains(View + "/Title text \"Pause\"", show);
            Assert.Contains(View + "/Volume text \"Volume\"", show);
        }

        [Fact]
        public void TheGameStartsInTheSystemsLanguage()
        {
            // LANG is saved here and restored in finally, because Play.Init set it to English for
            // every other test in the run.
            string lang = Environment.GetEnvironmentVariable("LANG");
            try
            {
                Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
                Play.Start();
                Assert.Contains(View + "/Sensitivity text \"Чувствительность\"", Play.Run("click _pause"));

                // A French system locale shows the English label.
                Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
                Play.Start();
                Assert.Contains(View + "/Sensitivity text \"Sensitivity\"", Play.Run("click _pause"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("LANG", lang);
            }
        }

        [Fact]
        public void CloseLogsSavesUnpausesFadesOutAndThePlayScreenIsBack()
        {
            Play.Start();
            Status hunger = Play.Resolve<PlayerStatus>().Hunger;
            // Fifteen frames let the fade-in finish before the settings are changed.
            Play.Run("click _pause", "frames 15", "click _vibrationOn", "click _graphicsOn", "slide _volume 0.3", "slide _sensivity 0.9");
            string show = null;
            string log = Play.Logged(() => show = Play.Run("click _close"));

            Assert.Contains("[Analytics] window.look.pause {Time=5}", log);
            Assert.Contains("[Banner] Hide", log);
            // Right after close the background is partway through fading out: below full alpha but
            // not yet gone.
            Assert.InRange(Alpha(show), 0.01f, 0.7f);
            int value = hunger.Value;
            show = Play.Run("frames 10");
            Assert.Equal(value - 10, hunger.Value);
            Assert.DoesNotContain("_pauseView(Clone)", show);
            Assert.Contains("_playScreen(Clone)/_pause", show);

            // Escape closes the pause window the same way, and hunger again falls by one per frame
            // afterwards.
            Play.Run("click _pause", "frames 15", "key Escape", "frames 30");
            value = hunger.Value;
            Play.Run("frames 10");
            Assert.Equal(value - 10, hunger.Value);

            // Game.Start, unlike Play.Start, leaves prefs.json in place, so the settings saved on
            // close come back in the new game.
            Game.Start();
            show = Play.Run("click _pause");
            Assert.Contains(View + "/_volume image Slider slider 0.30", show);
            Assert.Contains(View + "/_sensivity image Slider slider 0.90", show);
            Assert.Contains(View + "/_vibrationOff image VibrationOff button on", show);
            Assert.Contains(View + "/_graphicsOff image GraphicsOff button on", show);

            int hidden = 0;
            // The completion callback passed to Hide runs exactly once within ten frames.
            UnityEngine.Object.FindObjectOfType<UIPauseView>().Hide(() => hidden++);
            Play.Run("frames 10");
            Assert.Equal(1, hidden);
        }

        [Fact]
        public void ALanguageStandsInByItselfThenByItsGroupThenTheFirst()
        {
            LanguageGroups groups = new LanguageGroups();
            Language[] available = { Language.English, Language.Russian, Language.Spanish };
            Language[] noSpanish = { Language.English, Language.Russian };

            // An available language is returned as is; Belarusian maps to Russian and Portuguese
            // to Spanish.
            Assert.Equal(Language.Russian, groups.FindSubstitution(available, Language.Russian));
            Assert.Equal(Language.Russian, groups.FindSubstitution(available, Language.Belarusian));
            Assert.Equal(Language.Spanish, groups.FindSubstitution(available, Language.Portuguese));
            // Without Spanish, Portuguese falls back to the first available language, English.
            Assert.Equal(Language.English, groups.FindSubstitution(noSpanish, Language.Portuguese));
            Assert.Equal(Language.Ukrainian, LanguageGroups.Convert(SystemLanguage.Ukrainian));
        }
    }
}
