/*
 * Connects the play screen's buttons to game behavior. The action button runs the first activity
 * in list order that is currently actual, attack goes straight to the Attack activity, and other
 * buttons open crafting, backpack or pause windows through Transitions. Each Step shows the icon
 * of the first actual activity, so the icon matches what the action button would do.
 */
using System.Collections.Generic;
using Acme.Gui;
using UnityEngine;
using Joy = Acme.Joys.JoysPlayer;
using Stepable = Acme.Stepables.IStepable;

namespace Prototype.Controllers
{
    public class PlayScreenManager : AbstractWindowManager, Stepable
    {
        private readonly Transitions _transitions;
        private readonly PlayScreenView _view;
        private readonly List<Activities.IActivity> _activities;
        private readonly Activities.Attack _attack;
        private readonly Activities.ActivityIcons _icons;
        private readonly Joy _player;


        public PlayScreenManager(Transitions transitions, PlayScreenView view, List<Activities.IActivity> activities, Activities.Attack attack, Activities.ActivityIcons icons, Joy player) : base(view)
        {
            _transitions = transitions;
            _view = view;
            _activities = activities;
            _attack = attack;
            _icons = icons;
            _player = player;
        }

        public override void Listen()
        {
            _view.Listen(OnAction, OnInventory, OnCraft, OnPause, OnAttack, OnSwap, _player);
        }


        private void OnCraft()
        {
            _transitions.Crafting.Fire();
        }

        private void OnPause()
        {
            _transitions.Pause.Fire();
        }


        private void OnAction()
        {
            // Selection here follows list order only; Priority is not read.
            foreach (Activities.IActivity i in _activities)
            {
                if (i.IsActual())
                {
                    i.Enqueue();
                    return;
                }
            }
        }

        private void OnAttack()
        {
            if (_attack.IsActual())
            {
                _attack.Enqueue();
            }

        }

        private void OnSwap()
        {
            // Swap is a delegate on the joystick object that may be unset, so it is checked before
            // the call.
            if (_player.Swap != null)
            {
                _player.Swap();
            }
        }

        private void OnInventory()
        {

            // The backpack signal carries a string argument, which here is "InventoryInfo".
            _transitions.Backpack.Fire("InventoryInfo");

        }

        public bool IsPaused => false;

        public void Step()
        {
            foreach (Activities.IActivity i in _activities)
            {
                // If no activity is actual, the icon from the previous step stays shown.
                if (i.IsActual())
                {
                    _view.SetIcon(_icons.Get(i.Uid));
                    return;
                }
            }


        }

        /// <summary>
        /// Groups the window-open signals, each obtained from WindowsController for one window
        /// type.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<Survival.Windows.CraftingManager> Crafting;
            public readonly OpenSignal<Survival.Windows.BackpackManager, string> Backpack;
            public readonly OpenSignal<Survival.Windows.PauseManager> Pause;

            public Transitions(WindowsController window)
            {
                Backpack = window.Window<Survival.Windows.BackpackManager, string>();
                Crafting = window.Window<Survival.Windows.CraftingManager>();
                Pause = window.Window<Survival.Windows.PauseManager>();
            }
        }
    }

}
