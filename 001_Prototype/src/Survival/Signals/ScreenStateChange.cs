using Survival.Windows;
using Zenject;

namespace Survival.Signals
{
    /// <summary>
    /// Fired with the screen state that is entered.
    /// </summary>
    public class ScreenStateChange : Signal<ScreenStateChange, ScreenState> { }
}
