using Acme.Gui;

namespace Survival
{
    /// <summary>
    /// A panel of the crafting window, found by its Uid.
    /// </summary>
    public interface ICrafting : IPanel
    {
        string Uid { get; }

        void Listen();

        void Unlisten();
    }
}
