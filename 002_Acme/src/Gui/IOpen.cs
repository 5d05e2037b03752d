namespace Acme.Gui
{
    /// <summary>
    /// A window that takes a value before it is shown.
    /// </summary>
    public interface IOpen<T>
    {
        void Open(T value);
    }
}
