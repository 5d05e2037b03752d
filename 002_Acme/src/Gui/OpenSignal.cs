/*
 * Single-listener signals that open a window when fired. Listen replaces any earlier listener
 * rather than adding one, so NumHandlers is only ever 0 or 1. Fire calls the listener if one is
 * set, and Unlisten or LateDispose clears it. The two-type variant passes a value to windows that
 * implement IOpen.
 */
using Zenject;

namespace Acme.Gui
{
    public class OpenSignal<T> : ILateDisposable where T : IWindowManager
    {
        public delegate void Listener<TL>() where TL : IWindowManager;

        private Listener<T> _listener;
        private bool _hasDisposed;

        public void Listen(Listener<T> listener)
        {
            // A second Listen call overwrites the first listener.
            _listener = listener;

            NumHandlers = 1;
            HasHandler = true;
        }

        public void Unlisten()
        {
            _listener = null;
            NumHandlers = 0;
            HasHandler = false;
        }

        /// <summary>
        /// Clears the listener but leaves NumHandlers and HasHandler as they were, so they can
        /// still report a handler after disposal.
        /// </summary>
        void ILateDisposable.LateDispose()
        {
            _hasDisposed = true;
            _listener = null;
        }

        public void Fire()
        {
            if (_listener != null)
            {
                _listener();
            }
        }

        public int NumHandlers { get; private set; }

        public bool HasHandler { get; private set; }
    }

    public class OpenSignal<T, TX> : ILateDisposable where T : IWindowManager, IOpen<TX>
    {
        public delegate void Listener<TL, TY>(TX value) where TL : IWindowManager, IOpen<TX>;

        private Listener<T, TX> _listener;
        private bool _hasDisposed;

        public void Listen(Listener<T, TX> listener)
        {
            _listener = listener;

            NumHandlers = 1;
            HasHandler = true;
        }

        public void Unlisten()
        {
            _listener = null;
            NumHandlers = 0;
            HasHandler = false;
        }

        void ILateDisposable.LateDispose()
        {
            _hasDisposed = true;
            _listener = null;
        }

        public void Fire(TX value)
        {
            if (_listener != null)
            {
                _listener(value);
            }
        }

        public int NumHandlers { get; private set; }

        public bool HasHandler { get; private set; }
    }
}
