/*
 * Zenject signal whose subscribers receive a string and an int.
 */
using Zenject;

namespace Survival.Signals
{
    public class AddItem : Signal<AddItem, string, int>{}
}
