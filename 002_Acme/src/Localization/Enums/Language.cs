namespace Acme.Localization.Enums
{
    /// <summary>
    /// Languages the game can speak; names match Unity's SystemLanguage.
    /// </summary>
    public enum Language
    {
        English,
        Russian,
        Ukrainian,
        Belarusian,
        Spanish,
        Portuguese
    }
}
