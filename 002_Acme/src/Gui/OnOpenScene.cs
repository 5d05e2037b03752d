/*
 * Parameterless Zenject signal type that carries no payload.
 */
using Zenject;

namespace Acme.Gui
{
    public class OnOpenScene : Signal<OnOpenScene>
    {
    }
}
