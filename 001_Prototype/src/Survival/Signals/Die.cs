/*
 * Zenject signal whose subscribers receive a single string argument.
 */
using Zenject;

namespace Survival.Signals
{
    public class Die : Signal<Die, string>{}
}
