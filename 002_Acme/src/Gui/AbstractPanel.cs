/*
 * MonoBehaviour base for panel views that move between parents: Attach puts the panel under a
 * given transform and shows it, and Detach parks it hidden under a Canvas.
 */
using UnityEngine;

namespace Acme.Gui
{
    public class AbstractPanel : MonoBehaviour
    {
        public AbstractPanel()
        {
        }

        public virtual void Attach(Transform parent)
        {
            // Passing false keeps the panel's local layout relative to its new parent instead of
            // its old world position.
            transform.SetParent(parent, false);
            gameObject.SetActive(true);
        }

        public virtual void Detach()
        {
            if (gameObject != null)
            {
                // Relies on at least one active Canvas being found in the scene; otherwise there
                // is no transform to park under.
                transform.SetParent(FindObjectOfType<Canvas>().transform, false);
                gameObject.SetActive(false);
            }
        }

        public virtual void Unlisten() { }
    }
}
