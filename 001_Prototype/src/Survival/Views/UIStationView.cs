/*
 * Runs a station window with a close button and two mount transforms: AttachMain places a panel
 * under the main one and AttachSecondary under the secondary one, both through IPanel.Attach.
 * Listen and Unlisten wire and clear the close callback.
 */
using Acme.Gui;
using Survival.Views.Panels;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;

namespace Survival.Views
{
    public class UIStationView : AbstractWindowPrefab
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

        public void AttachMain(IPanel panel)
        {
            panel.Attach(_main);
        }

        public void AttachSecondary(IPanel panel)
        {
            panel.Attach(_secondary);
        }
    }
}
