using System;
using Acme.Helpers;
using UnityEngine;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// A window button: one click callback at a time on the Button beside it.
    /// </summary>
    public class UISimpleButton : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Button _button;

        public void Listen(Action onClick)
        {
            _button.ListenClick(onClick);
        }

        public void Unlisten()
        {
            _button.UnlistenAll();
        }
    }
}
