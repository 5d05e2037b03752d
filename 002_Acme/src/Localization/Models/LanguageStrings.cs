using System;
using Acme.Localization.Enums;

namespace Acme.Localization.Models
{
    /// <summary>
    /// Every string of one language, by id.
    /// </summary>
    [Serializable]
    public class LanguageStrings
    {
        public Language Language;
        public Entry[] Strings;

        [Serializable]
        public class Entry
        {
            public string Id;
            public string Text;
        }
    }
}
