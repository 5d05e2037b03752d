/*
 * Controller base paired with one AbstractPanel view and forwarding Attach and Detach to it.
 * Subclasses supply Uid, Listen and Unlisten, while BeforeListen and BeforeUnlisten set
 * viewIsActive, which subclasses can read to know whether they are listening.
 */
using UnityEngine;

namespace Acme.Gui
{
    public abstract class AbstractPanelManager : IPanel
    {
        protected bool viewIsActive = false;
        private readonly AbstractPanel _view;

        public abstract string Uid { get; }
        public abstract void Listen();
        public abstract void Unlisten();

        protected AbstractPanelManager(AbstractPanel view)
        {
            _view = view;
        }

        public virtual void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public virtual void Detach()
        {
            _view.Detach();
        }

        public virtual void BeforeListen()
        {
            viewIsActive = true;
        }

        public virtual void BeforeUnlisten()
        {
            viewIsActive = false;
        }
    }
}
