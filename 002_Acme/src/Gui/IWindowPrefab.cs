namespace Acme.Gui
{
    /// <summary>
    /// The view of a window; onComplete runs once it is shown or hidden.
    /// </summary>
    public interface IWindowPrefab
    {
        void Show(System.Action onComplete);
        void Hide(System.Action onComplete);
        void Unlisten();
    }
}
