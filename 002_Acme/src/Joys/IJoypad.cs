namespace Acme.Joys
{
    /// <summary>
    /// An on-screen control that reports two axes to its listeners.
    /// </summary>
    public interface IJoypad
    {
    }
}
