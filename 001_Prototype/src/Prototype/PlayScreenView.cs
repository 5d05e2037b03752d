/*
 * Gameplay screen prefab that routes its six buttons and the movement stick to handlers supplied
 * by the caller. Listen wires each button's click to its action and sends stick output to the
 * player's Straight and Sideways setters. Unlisten detaches them all, and SetIcon changes the
 * sprite on the action image.
 */
using System;
using Acme.Gui;
using Acme.Joys;
using Acme.Joys.Ui;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

namespace Prototype 
{
    public class PlayScreenView : AbstractWindowPrefab 
    {
        [SerializeField] 
        private Button _action;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Button _attack;
        [SerializeField]
        private Button _swap;
        [SerializeField]
        private Button _inventory;
        [SerializeField]
        private Button _craft;
        [SerializeField]
        private Button _pause;
        [SerializeField]
        private Stick _stick;
        
        [UsedImplicitly]
        public void Listen(Action onAction, Action onInventory, Action onCraft, Action onPause, Action onAttack, Action onSwap, JoysPlayer player)
        {
            // AddListener stacks listeners, so calling Listen twice without Unlisten in between
            // makes each click run its handler twice.
            _action.onClick.AddListener(onAction.Invoke);
            _craft.onClick.AddListener(onCraft.Invoke);
            _pause.onClick.AddListener(onPause.Invoke);
            _inventory.onClick.AddListener(onInventory.Invoke);
            _attack.onClick.AddListener(onAttack.Invoke);
            _swap.onClick.AddListener(onSwap.Invoke);
            _stick.Listen(player.Straight.Set, player.Sideways.Set);
        }

        public override void Unlisten()
        {
            // RemoveAllListeners drops only the listeners added from code, not those wired in the
            // Inspector.
            _action.onClick.RemoveAllListeners();
            _craft.onClick.RemoveAllListeners();
            _pause.onClick.RemoveAllListeners();
            _inventory.onClick.RemoveAllListeners();
            _attack.onClick.RemoveAllListeners();
            _swap.onClick.RemoveAllListeners();
            _stick.Unlisten();
        }

        public void SetIcon(Sprite icon)
        {
            _icon.sprite = icon;
        }
    }
}
