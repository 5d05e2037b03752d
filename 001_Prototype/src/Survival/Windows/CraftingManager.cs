/*
 * Runs the crafting window, which pairs the "Recipes" panel with the "CraftInfo" panel. Listen
 * attaches and subscribes both panels and pauses the game. Unlisten detaches them in reverse order
 * and unpauses. Close logs how long the window was open and then fires the back signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Acme.Analytics;
using Acme.Gui;

using Other;

using Survival.Signals;
using Survival.Views;

using Things.Models;

using Zenject;

namespace Survival.Windows
{
    public partial class CraftingManager : AbstractWindowManager
    {
        private readonly UICraftingView _view;
        private readonly OnBack _onBack;

        private readonly List<ICrafting> _panels;
        private readonly Pause _onPause;
        private readonly AnalyticsManager _analitics;

        private readonly ICrafting _recipes;
        private readonly ICrafting _info;

        private DateTime _openTime;

        public CraftingManager(UICraftingView view, OnBack onBack, List<ICrafting> panels, Pause onPause, AnalyticsManager analitics) : base(view)
        {
            // _panels must be assigned before the Find calls below, which read it. Single throws
            // if either panel Uid is missing or duplicated.
            _panels = panels;
            _onPause = onPause;
            _analitics = analitics;

            _recipes = Find("Recipes");
            _info = Find("CraftInfo");

            _view = view;
            _onBack = onBack;
        }

        public override void Listen()
        {
            _view.AttachRecipes(_recipes);
            _view.AttachInfo(_info);
            _view.Listen(Close);
            _info.Listen();
            _recipes.Listen();
            // Pauses for as long as the window listens; Unlisten fires false to resume.
            _onPause.Fire(true);

            _openTime = DateTime.Now;
        }

        public override void Unlisten()
        {
            _view.DetachPanel(_info);
            _view.DetachPanel(_recipes);
            _view.Unlisten();
            _recipes.Unlisten();
            _info.Unlisten();
            _onPause.Fire(false);
        }

        private void Close()
        {
            // Elapsed seconds are rounded by TimeManager and logged as "Time" under
            // "window.look.craft".
            string time = TimeManager.RoundTime((DateTime.Now - _openTime).TotalSeconds);
            var events = new Dictionary<string, object> { { "Time", time } };
            _analitics.Event("window.look.craft", events);

            _onBack.Fire();
        }

        private ICrafting Find(string search)
        {
            return _panels.Single(x => x.Uid == search);
        }
    }
}
