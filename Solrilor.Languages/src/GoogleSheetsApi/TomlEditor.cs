/*
 * Converts between translation .toml files and the TableLanguage lists used for the sheet sync.
 * ReadToml turns one file into sections whose value lists hold one string each. MergeLanguages
 * appends a second file's values to those lists, so repeated merges give one value per file.
 * CreateNewToml writes one language column of a RangeData back out as a .toml file, and
 * CreateEmptyTranslationsToml copies a file's tables and keys with every value set to "*".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tomlyn;
using Tomlyn.Model;

namespace Solrilor.Languages.GoogleSheetsApi
{
    public static class TomlEditor
    {
        public static void CreateEmptyTranslationsToml(string sourceTomlPath, string targetTomlPath)
        {
            TomlTable model = Toml.ToModel(Toml.Parse(File.ReadAllText(sourceTomlPath)));
            using StreamWriter stream = new(targetTomlPath);
            foreach (var table in model.Keys)
            {
                stream.WriteLine("[" + table + "]");
                foreach (var key in (model[table] as TomlTable).Keys)
                {
                    stream.WriteLine(key + " = " + "\"*\"");
                }
            }
        }

        public static void CreateNewToml(string filePath, RangeData data, string desiredLanguage = "English")
        {
            // Languages holds the header row including the leading "Key" title, while each entry's
            // values leave out the key, hence the minus one. With ["Key", "English", "German"] and
            // "German", IndexOf gives 2 and values[1] is written. A name not in Languages gives
            // -2, and the indexer throws.
            var index = data.Languages.IndexOf(desiredLanguage) - 1;
            using StreamWriter stream = new(filePath);
            foreach (var section in data.LanguageDict)
            {
                stream.WriteLine("[" + section.TableName + "]");
                foreach (var entry in section.Language)
                {
                    // Values are written between quotes with TOML escaping.
                    stream.WriteLine(entry.Key + " = " + "\"" + EscapeTomlString(entry.Value[index]) + "\"");
                }
            }
        }

        /// <summary>
        /// Backslashes are doubled first so that the backslashes added by the later replacements
        /// are not doubled again. For example, a"b becomes a\"b, and null becomes an empty string.
        /// </summary>
        private static string EscapeTomlString(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
        }

        public static List<TableLanguage> ReadToml(string filePath)
        {
            TomlTable model = Toml.ToModel(Toml.Parse(File.ReadAllText(filePath)));
            List<TableLanguage> languages = new List<TableLanguage>();
            foreach (var table in model.Keys)
            {
                var newLanguageTable = new TableLanguage();
                newLanguageTable.TableName = table;
                var submodel = model[table] as TomlTable;
                foreach (var key in submodel.Keys)
                {
                    // Non-string values enter the list as null.
                    var value = submodel[key] as string;
                    newLanguageTable.AddNewEntry(key, new List<string> { value });
                }
                languages.Add(newLanguageTable);
            }
            return languages;
        }

        /// <summary>
        /// Pairs sections by position, not by name, so both lists must hold the same sections in
        /// the same order. Entries are matched by key, and every key of the first must exist in the
        /// paired section of the second. For example, Menu {Title: ["Main"]} merged with Menu
        /// {Title: ["Haupt"]} gives Menu {Title: ["Main", "Haupt"]}. The result follows the first
        /// list's order of sections and keys.
        /// </summary>
        public static List<TableLanguage> MergeLanguages(List<TableLanguage> firstLanguage, List<TableLanguage> secondLanguage)
        {
            List<TableLanguage> languages = new List<TableLanguage>();
            TableLanguage mergedLanguage = new TableLanguage();
            if(firstLanguage.Count != secondLanguage.Count)
            {
                throw new Exception("Not same number of submodules");
            }
            for (int i = 0; i < firstLanguage.Count;i++)
            {
                // Stores the section finished in the previous pass. The initial empty placeholder
                // is skipped on the first pass, and the last section is added after the loop.
                if (mergedLanguage.Language.Count > 0 || !string.IsNullOrEmpty(mergedLanguage.TableName))
                {
                    languages.Add(mergedLanguage);
                }
                mergedLanguage = new TableLanguage();
                mergedLanguage.TableName = firstLanguage[i].TableName;
                foreach (var entry in firstLanguage[i].Language)
                {
                    var newValue = new List<string>();
                    newValue.AddRange(entry.Value);
                    newValue.AddRange(secondLanguage[i].Language.FirstOrDefault(x => x.Key == entry.Key).Value);
                    mergedLanguage.AddNewEntry(entry.Key, newValue);
                }
            }
            languages.Add(mergedLanguage);
            return languages;
        }
    }
}
