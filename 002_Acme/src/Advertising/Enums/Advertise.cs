namespace Acme.Advertising.Enums
{
    /// <summary>
    /// Places in the game that show a full-screen ad.
    /// </summary>
    public enum Advertise
    {
        Pause
    }
}
