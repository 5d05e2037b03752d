/*
 * Controller base for one window view. Show hands Listen to the view as its completion callback,
 * so subscriptions start only once the view reports itself shown. Hide drops subscriptions before
 * hiding, and Close is Hide unless overridden.
 */
namespace Acme.Gui
{
    public abstract class AbstractWindowManager : IWindowManager
    {
        private readonly IWindowPrefab _view;

        public abstract void Listen();

        protected AbstractWindowManager(IWindowPrefab view)
        {
            _view = view;
        }

        public virtual void Show()
        {
            _view.Show(Listen);
        }

        public virtual void Hide(System.Action onComplete)
        {
            // Unlistening first means the completion callback runs with this window's
            // subscriptions already released.
            Unlisten();
            _view.Hide(onComplete);
        }

        public virtual void Close(System.Action onComplete)
        {
            Hide(onComplete);
        }

        public virtual void Unlisten()
        {
            _view.Unlisten();
        }
    }
}
