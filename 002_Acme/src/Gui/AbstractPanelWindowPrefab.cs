/*
 * Window view that can also host panels. Show and Hide switch the GameObject on or off and run the
 * callback at once, within the same call. How panels are attached, detached and unlistened is left
 * to subclasses.
 */
using UnityEngine;

namespace Acme.Gui
{
    public abstract class AbstractPanelWindowPrefab : MonoBehaviour, IPanelContainer, IWindowPrefab
    {
        public virtual void Show(System.Action onComplete)
        {
            gameObject.SetActive(true);

            if (onComplete != null)
            {
                onComplete();
            }
        }

        public virtual void Hide(System.Action onComplete)
        {
            gameObject.SetActive(false);

            if (onComplete != null)
            {
                onComplete();
            }
        }

        public abstract void Unlisten();

        public abstract void Attach(IPanel panel);

        public abstract void Detach(IPanel panel);
    }
}
