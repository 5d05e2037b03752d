/*
 * Window view base whose Show and Hide toggle the GameObject and then call the callback
 * immediately. Unload is an empty hook subclasses may override, and Unlisten must be supplied by
 * each subclass.
 */
using UnityEngine;

namespace Acme.Gui
{
    public abstract class AbstractWindowPrefab : MonoBehaviour, IWindowPrefab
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

        public virtual void Unload()
        {
        }

        public abstract void Unlisten();
    }
}
