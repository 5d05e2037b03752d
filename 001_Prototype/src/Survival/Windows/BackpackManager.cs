/*
 * Runs the backpack window, which always shows the "DragInventory" panel as its main panel beside
 * one secondary panel chosen by Uid. Open swaps the secondary panel, and Listen and Unlisten wire
 * the view, that panel and the inventory together. Closing records analytics only for the
 * "InventoryInfo" panel. For any other panel it fires the backpack-close signal instead, then
 * resets the screen state and goes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Acme.Analytics;
using Acme.Gui;

using Containers.Models;

using DG.Tweening;

using Other;

using Survival.Signals;
using Survival.Views;
using Survival.Widgets;

using UnityEngine;

using Zenject;

using Random = UnityEngine.Random;

namespace Survival.Windows
{
    public class BackpackManager : AbstractWindowManager, IOpen<string>
    {
        /// <summary>
        /// Groups the navigation signals for this window. Only the back signal is kept, and the
        /// window controller parameter is not stored.
        /// </summary>
        public class Transitions
        {
            public readonly OnBack Back;

            [Inject]
            public Transitions(WindowsController window, OnBack onBack)
            {
                Back = onBack;
            }
        }

        private readonly UIBackpackView _view;

        private readonly Transitions _transitions;

        private readonly List<IBackpack> _panels;
        private readonly ScreenStateChange _stateChange;
        private readonly AnalyticsManager _analytics;
        private readonly BackpackClose _backpackClose;
        private readonly UIDragItem _dragItem;

        private readonly IBackpack _inventory;

        private IBackpack _active;
        private DateTime _openTime;
        private string _panel;

        public BackpackManager(UIBackpackView view, Transitions transitions, List<IBackpack> panels, ScreenStateChange stateChange, AnalyticsManager analytics, BackpackClose backpackClose, UIDragItem dragItem) : base(view)
        {
            _view = view;
            _transitions = transitions;
            _panels = panels;
            _stateChange = stateChange;
            _analytics = analytics;
            _backpackClose = backpackClose;
            dragItem.gameObject.SetActive(true);

            // Must run before the Remove below, because Find searches _panels.
            _inventory = Find("DragInventory");

            D.Log("Panels", _panels.Count, _inventory);

            // After this, _panels holds only the secondary panels, so Open("DragInventory") would
            // throw inside Single.
            _panels.Remove(_inventory);
        }

        public void Open(string panel)
        {
            // Detaches the previous secondary panel before the new one is attached. Open on an
            // unknown Uid throws.
            if (_active != null)
            {
                _active.Detach();
            }
            _panel = panel;

            _view.AttachMain(_inventory);
            _active = Find(panel);
            _view.AttachSecondary(_active);
        }

        private IBackpack Find(string search)
        {
            return _panels.Single(x => x.Uid == search);
        }

        public override void Listen()
        {
            // The open time is used by OnClose to measure how long the window stayed open.
            _openTime = DateTime.Now;

            _view.Listen(OnClose);
            if (_active != null)
            {
                _active.Listen();
            }

            _inventory.Listen();
        }

        public override void Unlisten()
        {
            _view.Unlisten();
            if (_active != null)
            {
                _active.Unlisten();
            }

            _inventory.Unlisten();
        }

        public void OnClose()
        {
            if (_panel == "InventoryInfo")
            {
                // The elapsed seconds are rounded by TimeManager and sent as the "Time" value
                // under "window.look.InventoryInfo".
                string time = TimeManager.RoundTime((DateTime.Now - _openTime).TotalSeconds);
                var events = new Dictionary<string, object> { { "Time", time } };
                _analytics.Event("window.look." + _panel, events);
            }
            else
            {
                _backpackClose.Fire();
            }
            _stateChange.Fire(ScreenState.None);

            _transitions.Back.Fire();
        }
    }
}
