namespace Acme.Gui
{
    /// <summary>
    /// A window that holds panels.
    /// </summary>
    public interface IPanelContainer
    {
    }
}
