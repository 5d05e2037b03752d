// Stand-in for Unity's Application: always playing, and the system language read from LANG.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The language codes of LANG, each with the language Unity names for it.
        /// </summary>
        private const string Codes = " af:Afrikaans ar:Arabic eu:Basque be:Belarusian bg:Bulgarian ca:Catalan cs:Czech"
            + " da:Danish nl:Dutch en:English et:Estonian fo:Faroese fi:Finnish fr:French de:German el:Greek"
            + " he:Hebrew hu:Hungarian is:Icelandic id:Indonesian it:Italian ja:Japanese ko:Korean lv:Latvian"
            + " lt:Lithuanian nb:Norwegian nn:Norwegian no:Norwegian pl:Polish pt:Portuguese ro:Romanian"
            + " ru:Russian sh:SerboCroatian sr:SerboCroatian hr:SerboCroatian sk:Slovak sl:Slovenian es:Spanish"
            + " sv:Swedish th:Thai tr:Turkish uk:Ukrainian vi:Vietnamese ";

        public static bool isPlaying => true;

        /// <summary>
        /// From the language code of LANG (ru_RU.UTF-8 gives Russian, zh_TW Chinese traditional);
        /// unknown, absent, C or POSIX give English.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                var locale = (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).Split('.', '@')[0];
                var code = locale.Split('_', '-')[0].ToLowerInvariant();
                if (code == "zh")
                {
                    var traditional = locale.EndsWith("TW") || locale.EndsWith("HK") || locale.EndsWith("MO");
                    return traditional ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }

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
    /// Unity's languages, in its order (so with its numbers).
    /// </summary>
    public enum SystemLanguage
    {
        Afrikaans,
        Arabic,
        Basque,
        Belarusian,
        Bulgarian,
        Catalan,
        Chinese,
        Czech,
        Danish,
        Dutch,
        English,
        Estonian,
        Faroese,
        Finnish,
        French,
        German,
        Greek,
        Hebrew,
        Hungarian,
        Icelandic,
        Indonesian,
        Italian,
        Japanese,
        Korean,
        Latvian,
        Lithuanian,
        Norwegian,
        Polish,
        Portuguese,
        Romanian,
        Russian,
        SerboCroatian,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Thai,
        Turkish,
        Ukrainian,
        Vietnamese,
        ChineseSimplified,
        ChineseTraditional,
        Unknown
    }
}
