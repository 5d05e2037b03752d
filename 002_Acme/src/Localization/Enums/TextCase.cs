namespace Acme.Localization.Enums
{
    /// <summary>
    /// How a localized label writes its text.
    /// </summary>
    public enum TextCase
    {
        Normal,
        Upper,
        Lower
    }
}
