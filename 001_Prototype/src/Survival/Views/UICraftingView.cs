/*
 * Runs a crafting window with a close button and two mount points: recipe panels attach under the
 * main transform and info panels under the secondary one. DetachPanel only asks the panel to
 * detach itself. Listen and Unlisten wire and clear the close callback.
 */
using Acme.Gui;
using Survival.Views.Panels;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;

namespace Survival.Views
{
    public class UICraftingView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _close;

        [SerializeField]
        private Transform _main;

        [SerializeField]
        private Transform _secondary;

        public void Listen(Action onClose)
        {
            _close.Listen(onClose);
        }

        public override void Unlisten()
        {
            _close.Unlisten();
        }

        public void AttachRecipes(IPanel panel)
        {
            panel.Attach(_main);
        }

        public void AttachInfo(IPanel panel)
        {
            panel.Attach(_secondary);
        }

        public void DetachPanel(IPanel panel)
        {
            panel.Detach();
        }
    }
}
