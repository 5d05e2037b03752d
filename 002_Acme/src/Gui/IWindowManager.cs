namespace Acme.Gui
{
    /// <summary>
    /// A window as the navigation stack drives it: shown, hidden or closed with a completion
    /// callback, and listening to input only while on top.
    /// </summary>
    public interface IWindowManager
    {
        void Show();
        void Hide(System.Action onComplete);
        void Close(System.Action onComplete);
        void Listen();
        void Unlisten();
    }
}
