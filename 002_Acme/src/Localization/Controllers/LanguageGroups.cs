using System;
using Acme.Localization.Enums;
using UnityEngine;

namespace Acme.Localization.Controllers
{
    /// <summary>
    /// Picks the language that stands for one the game lacks, from groups of languages that
    /// their speakers read alike.
    /// </summary>
    public class LanguageGroups
    {
        private static readonly Language[][] Groups =
        {
            new[] { Language.Russian, Language.Ukrainian, Language.Belarusian },
            new[] { Language.Spanish, Language.Portuguese }
        };

        /// <summary>
        /// Maps a system language to the language of the same name; others give English.
        /// </summary>
        public static Language Convert(SystemLanguage language)
        {
            Language result;
            return Enum.TryParse(language.ToString(), out result) ? result : Language.English;
        }

        /// <summary>
        /// The language itself if available, else the first available one of its group, else
        /// the first available.
        /// </summary>
        public Language FindSubstitution(Language[] available, Language language)
        {
            if (Array.IndexOf(available, language) >= 0)
            {
                return language;
            }

            foreach (var group in Groups)
            {
                if (Array.IndexOf(group, language) < 0)
                {
                    continue;
                }

                foreach (var substitute in group)
                {
                    if (Array.IndexOf(available, substitute) >= 0)
                    {
                        return substitute;
                    }
                }
            }

            return available[0];
        }
    }
}
