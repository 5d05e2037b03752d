using System;
using Acme.Gui;
using Acme.Helpers;
using Other.UISupport;
using Survival.Widgets.Craft;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    /// <summary>
    /// The chosen recipe: name, description, icon, what it needs, and the craft button or a message
    /// in its place.
    /// </summary>
    public class UICraftInfoPanel : AbstractPanel
    {
        /// <summary>
        /// One needed thing: its sprite name, the amount needed and the amount held.
        /// </summary>
        public class Icon
        {
            public string Sprite;
            public int Require;
            public int Total;
        }

        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private UICraftResource[] _resources;

        [SerializeField]
        private Button _craft;

        [SerializeField]
        private Text _message;

        /// <summary>
        /// Resources beyond the given icons are hidden.
        /// </summary>
        public void SetInfo(string name, string description, string icon, Icon[] icons)
        {
            _name.text = name;
            _description.text = description;
            _icon.SetSprite(icon);

            for (int i = 0; i < _resources.Length; i++)
            {
                if (i < icons.Length)
                {
                    _resources[i].Set(icons[i].Sprite, icons[i].Require, icons[i].Total);
                }
                else
                {
                    _resources[i].Deactivate();
                }
            }
        }

        public void SetPanel(string message)
        {
            _craft.gameObject.SetActive(false);
            _message.text = message;
            _message.gameObject.SetActive(true);
        }

        public void SetCraft(bool enabled)
        {
            _message.gameObject.SetActive(false);
            _craft.gameObject.SetActive(true);
            _craft.interactable = enabled;
        }

        public void Listen(Func<bool> onCraft)
        {
            _craft.ListenClick(() => onCraft());
        }

        public override void Unlisten()
        {
            _craft.UnlistenAll();
        }
    }
}
