using System;

namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// Strings of the current language, and who hears when it changes.
    /// </summary>
    public interface ILocalization
    {
        string Get(string domainKey);
        string Get(string domain, string key);
        void Listen(Action listener);
        void Unlisten(Action listener);
    }
}
