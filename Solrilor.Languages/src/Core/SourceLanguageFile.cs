/*
 * Reads one translation .toml file into a two-level dictionary, table name to key to text, and
 * pairs it with the language named by the file name. LanguageFileGeneration builds one of these
 * per file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tomlyn;
using Tomlyn.Model;

namespace Solrilor.Languages.Core
{
    internal class SourceLanguageFile
    {
        public LanguageBase Language { get; }

        public Dictionary<string, Dictionary<string, string>> Entries { get; }

        public SourceLanguageFile(
            LanguageBase language,
            Dictionary<string, Dictionary<string, string>> entries)
        {
            Language = language;
            Entries = entries;
        }

        public static SourceLanguageFile FromToml(string path, IEnumerable<LanguageBase> availableLanguages)
        {
            var model = Toml.ToModel(Toml.Parse(File.ReadAllText(path)));
            var entries = new Dictionary<string, Dictionary<string, string>>(model.Keys.Count);
            foreach (var table in model.Keys)
            {
                // Every top-level entry must be a table, so a bare key-value pair at the top level
                // throws here.
                var tableModel = model[table] as TomlTable 
                    ?? throw new InvalidCastException(
                        $"Could not cast object of type {model[table].GetType()} to TomlTable");
                entries.Add(table, new Dictionary<string, string>(tableModel.Keys.Count));
                foreach (var translation in tableModel.Keys)
                {
                    // A value that is not a string, such as a number, is stored as null.
                    var entry = tableModel[translation] as string;
                    entries[table].Add(translation, entry);
                }
            }
            // The language is resolved only after the content has parsed, so a malformed file
            // fails on its TOML before an unknown code in its name is reported.
            return new SourceLanguageFile(LanguageBase.FromPath(path, availableLanguages), entries);
        }

    }
}
