/*
 * Zenject signal fired without any arguments for its subscribers.
 */
using Zenject;

namespace Survival.Signals
{
    public class ItemCrafted : Signal<ItemCrafted> { }
}
