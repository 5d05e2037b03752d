/*
 * Fired before each back step with a fresh state; a listener that sets Prevent cancels the pop.
 */
using Zenject;

namespace Acme.Gui
{
    public class OnBackInProgress : Signal<OnBackInProgress, OnBackState>
    {
    }

    public class OnBackState
    {
        public bool Prevent;
    }
}
