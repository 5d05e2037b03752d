/*
 * Zenject signal whose subscribers receive a single bool argument.
 */
using Zenject;

namespace Survival.Signals
{
    public class Pause : Signal<Pause, bool> {}
}
