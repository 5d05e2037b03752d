using Zenject;

namespace Survival.Signals
{
    /// <summary>
    /// Fired when the backpack window closes on another panel than the inventory info.
    /// </summary>
    public class BackpackClose : Signal<BackpackClose> { }
}
