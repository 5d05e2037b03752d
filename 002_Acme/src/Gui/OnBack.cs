/*
 * Parameterless Zenject signal that requests one back-navigation step.
 */
using Zenject;

namespace Acme.Gui
{
    public class OnBack : Signal<OnBack>
    {
    }
}
