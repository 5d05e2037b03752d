/*
 * Opens window T as soon as Zenject injects this object, by firing its open signal.
 */
using Zenject;

namespace Acme.Gui
{
    public class CodePoint<T> where T : IWindowManager
    {
        [Inject]
        private void Enter(WindowsController windowManager)
        {
            windowManager.Window<T>().Fire();
        }
    }
}
