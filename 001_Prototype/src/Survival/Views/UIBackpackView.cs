namespace Survival.Views
{
    /// <summary>
    /// The backpack window: the inventory as its main panel, one more panel beside it.
    /// </summary>
    public class UIBackpackView : UIStationView
    {
    }
}
