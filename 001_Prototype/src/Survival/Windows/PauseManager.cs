/*
 * Runs the pause window. Show pauses the game, loads the current settings into the view, and shows
 * an ad and a middle banner. Hide removes the banner and preloads the next pause ad. The view's
 * controls write straight into GameSettings, and closing logs the time spent, saves the settings
 * and goes back.
 */
using System;
using System.Collections.Generic;

using Acme.Advertising;
using Acme.Advertising.Enums;
using Acme.Analytics;
using Acme.Gui;
using Acme.Localization.Controllers;

using DG.Tweening;

using Other;

using Setting.Models;

using Survival.Signals;
using Survival.Views;

using Zenject;

namespace Survival.Windows
{
    public class PauseManager : AbstractWindowManager
    {
        private readonly UIPauseView _view;
        private readonly OnBack _onBack;
        private readonly GameSettings _settings;
        private readonly LocalizationManager _localization;
        private readonly Signals.Pause _onPause;
        private readonly AnalyticsManager _analytics;
        private readonly BannerController _banner;
        private readonly RegularAdvertise _advertise;
        /// <summary>
        /// Incremented on each Show and not read anywhere in this class.
        /// </summary>
        private int _openCount;
        private DateTime _openTime;
        private DG.Tweening.Tween _bannerWait;

        public PauseManager(UIPauseView view, OnBack onBack, GameSettings settings, LocalizationManager localization, Signals.Pause onPause, AnalyticsManager analytics, BannerController banner, RegularAdvertise advertise) : base(view)
        {
            _view = view;
            _onBack = onBack;
            _settings = settings;
            _localization = localization;
            _onPause = onPause;
            _analytics = analytics;
            _banner = banner;
            _advertise = advertise;
        }

        public override void Show()
        {
            _openCount++;
            _onPause.Fire(true);
            _view.SetVibration(_settings.Vibration);
            _view.SetGraphics(_settings.Graphics);
            // The view works on a range shifted by 0.5, and OnSensitivity adds it back. A stored
            // 1.0 shows as 0.5, and a slider value of 0.2 is stored as 0.7.
            _view.SetSensivity(_settings.Sensitivity - 0.5f);
            _view.SetVolume(_settings.Volume);
            base.Show();
            _advertise.Show(Advertise.Pause);
            _banner.Show(BannerPosition.Middle);
        }

        public override void Hide(Action onComplete)
        {
            _banner.Hide();
            // The next pause ad is preloaded on every hide, so it is ready for the next Show.
            _advertise.Preload(Advertise.Pause);
            base.Hide(onComplete);
        }

        public override void Listen()
        {
            _openTime = DateTime.Now;
            _view.Listen(OnClose, OnVolume, OnSensitivity, OnLanguage, OnVibrate, OnGraphics);
        }

        private void OnGraphics()
        {
            // Both toggles show whatever value the settings call returns.
            _view.SetGraphics(_settings.SetGraphics());
        }

        private void OnVibrate()
        {
            _view.SetVibration(_settings.SetVibration());
        }

        /// <summary>
        /// Settings are saved on close. Then the window goes back.
        /// </summary>
        private void OnClose()
        {
            string time = TimeManager.RoundTime((DateTime.Now - _openTime).TotalSeconds);
            var events = new Dictionary<string, object> { { "Time", time } };
            // Elapsed seconds are rounded by TimeManager and logged as "Time" under
            // "window.look.pause".
            _analytics.Event("window.look.pause", events);

            _settings.Save();
            _onBack.Fire();
        }

        /// <summary>
        /// The game unpauses however the window is left.
        /// </summary>
        public override void Unlisten()
        {
            base.Unlisten();
            _onPause.Fire(false);
        }

        private void OnLanguage()
        {
            _settings.NextLanguage();
        }

        private void OnSensitivity(float value)
        {
            _settings.Sensitivity = value + 0.5f;
        }

        private void OnVolume(float value)
        {
            _settings.Volume = value;
        }
    }
}
