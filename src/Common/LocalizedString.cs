using System;
using System.Collections.Generic;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// A text in its international (English) form with its translations by language code
    /// </summary>
    [Serializable]
    public class LocalizedString
    {
        private readonly Dictionary<string, string> m_translations = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedString"/> class
        /// </summary>
        /// <param name="international">The international (English) text</param>
        public LocalizedString(string international)
        {
            International = international;
        }

        /// <summary>
        /// Gets the international (English) text
        /// </summary>
        public string International { get; private set; }

        /// <summary>
        /// Gets the languages the text has translations in
        /// </summary>
        public IEnumerable<string> AvailableTranslationLanguages
        {
            get { return m_translations.Keys; }
        }

        /// <summary>
        /// Adds (or replaces) the translation into a language
        /// </summary>
        public void AddTranslation(string language, string translation)
        {
            m_translations[language] = translation;
        }

        /// <summary>
        /// Gets the translation into a language, or the international text if there is none
        /// </summary>
        public string GetTranslation(string language)
        {
            string translation;
            return language != null && m_translations.TryGetValue(language, out translation) ? translation : International;
        }

        public override string ToString()
        {
            return International;
        }
    }
}
