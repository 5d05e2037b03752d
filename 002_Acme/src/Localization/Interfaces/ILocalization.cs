namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// Strings of the current language, and who hears when it changes.
    /// </summary>
    public interface ILocalization
    {
    }
}
