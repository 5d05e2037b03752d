// Stand-in for Unity's Application: always playing, and the system language read from LANG.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The language codes of LANG that the game tells apart, each with the language Unity
        /// names for it.
        /// </summary>
        private const string Codes = " be:Belarusian en:English pt:Portuguese ru:Russian es:Spanish uk:Ukrainian ";

        public static bool isPlaying => true;

        /// <summary>
        /// From the language code of LANG (ru_RU.UTF-8 gives Russian); any other code, absent,
        /// C or POSIX give English.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var locale = (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).Split('.', '@')[0];
                var code = locale.Split('_', '-')[0].ToLowerInvariant();
                var at = code.Length == 0 ? -1 : Codes.IndexOf(" " + code + ":", StringComparison.Ordinal);
                if (at < 0)
                {
                    return SystemLanguage.English;
                }

                var name = Codes.Substring(at + code.Length + 2);
                return Enum.Parse<SystemLanguage>(name.Substring(0, name.IndexOf(' ')));
            }
        }
    }

    /// <summary>
    /// Those of Unity's languages that the game names, in Unity's order; any other gives English.
    /// </summary>
    public enum SystemLanguage
    {
        Belarusian,
        English,
        Portuguese,
        Russian,
        Spanish,
        Ukrainian
    }
}
