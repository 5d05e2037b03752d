using UnityEngine;

namespace Acme.Gui
{
    /// <summary>
    /// A part of a window that can be moved under a parent and taken away again.
    /// </summary>
    public interface IPanel
    {
        void Attach(Transform parent);
        void Detach();
    }
}
