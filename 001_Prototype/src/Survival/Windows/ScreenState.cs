/*
 * Enumerates the screen states: None plus backpack, crafting, pause, swimming and station.
 */
namespace Survival.Windows
{
    public enum ScreenState
    {
        None,
        Backpack,
        Crafting,
        Pause,
        Swimming,
        Station
    }
}
