using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Prefabs
{
    /// <summary>
    /// Window buttons: a Button with a UISimpleButton beside it.
    /// </summary>
    public static class Buttons
    {
        public static UISimpleButton Simple(GameObject parent, string name, string sprite)
        {
            Button button = Ui.Button(parent, name, sprite);
            UISimpleButton simple = button.gameObject.AddComponent<UISimpleButton>();
            Serialized.Set(simple, "_button", button);
            return simple;
        }
    }
}
