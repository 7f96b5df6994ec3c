using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Solrilor.Languages.Core
{
    /// <summary>
    /// Represents a language.
    /// </summary>
    public class LanguageBase
    {
        /// <summary>
        /// The language code of this language. (e.g. "EN-US")
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// The display name of the language (e.g. "English (US)").
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// The english name of this language.
        /// </summary>
        public string EnglishName { get; }

        /// <summary>
        /// Constructs a new <see cref="LanguageBase"/> object with the specified information.
        /// </summary>
        /// <param name="code">The language code of the language.</param>
        /// <param name="displayName">The display name of the language.</param>
        /// <param name="englishName">The english name of the language.</param>
        public LanguageBase(string code, string displayName, string englishName)
        {
            Code = code;
            DisplayName = displayName;
            EnglishName = englishName;
        }

        /// <summary>
        /// Resolves the language from the part of the file name before the first dot, matched
        /// case-insensitively against the codes; for example "en-us.toml" finds "EN-US".
        /// </summary>
        internal static LanguageBase FromPath(string path, IEnumerable<LanguageBase> availableLanguages)
        {
            var fileName = Path.GetFileName(path);
            var split = fileName.Split(".");

            // A name with no dot carries no extension and is rejected.
            if (split.Length <= 1)
            {
                throw new InvalidOperationException(
                    $"Cannot find language information in the file name of file {path}. " +
                    "Expected format: <language code>.toml");
            }

            var language = availableLanguages
                .FirstOrDefault(l => l.Code.Equals(split[0], StringComparison.OrdinalIgnoreCase));

            if (language == null)
            {
                throw new InvalidOperationException(
                    $"Unknown language code: {split[0]}");
            }
            return language;
        }
    }
}
