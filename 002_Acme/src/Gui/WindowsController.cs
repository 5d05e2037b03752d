/*
 * Entry point for opening windows and handling back. Window<T> returns a fresh OpenSignal that,
 * when fired, resolves the manager through PrefabsFactory and pushes it onto the NavigationStack,
 * passing a value in the two-type form. OnBack first asks OnBackInProgress listeners whether to
 * cancel and pops only if none set Prevent.
 */
using Zenject;

namespace Acme.Gui
{
    public class WindowsController
    {
        private readonly NavigationStack _stack;
        private readonly PrefabsFactory _factory;
        private readonly OnBackInProgress _onBackInProgress;

        [Inject]
        public WindowsController(NavigationStack stack, PrefabsFactory factory, OnBack onBack, OnBackInProgress onBackInProgress)
        {
            _stack = stack;
            _factory = factory;
            _onBackInProgress = onBackInProgress;

            onBack.Listen(OnBack);
        }

        private void OnBack()
        {
            // A new state per back press, so a Prevent set during an earlier press cannot carry
            // over.
            var onBackState = new OnBackState();
            _onBackInProgress.Fire(onBackState);

            if (!onBackState.Prevent)
            {
                _stack.Pop();
            }
        }

        public OpenSignal<T> Window<T>() where T : IWindowManager
        {
            // Each call builds a new signal already wired to Open; nothing is stored here.
            var signal = new OpenSignal<T>();
            signal.Listen(Open<T>);
            return signal;
        }

        public OpenSignal<T, TX> Window<T, TX>() where T : IWindowManager, IOpen<TX>
        {
            var signal = new OpenSignal<T, TX>();
            signal.Listen(Open<T, TX>);
            return signal;
        }

        private void Open<T>() where T : IWindowManager
        {
            _stack.Push(_factory.Get<T>());
        }

        private void Open<T, TX>(TX value) where T : IWindowManager
        {
            _stack.Push(_factory.Get<T>(), value);
        }
    }
}
