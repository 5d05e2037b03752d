using Acme.Gui;

namespace Survival
{
    /// <summary>
    /// A panel of the backpack window, found by its Uid.
    /// </summary>
    public interface IBackpack : IPanel
    {
        string Uid { get; }

        void Listen();

        void Unlisten();
    }
}
