/*
 * Builds the description that code generation uses to emit translation classes. The private
 * constructor derives the namespace, the class name and the client property name from a root
 * namespace. The public constructors then either take ready sections or build them from source
 * language files. When built from files, the first file fixes which sections and keys exist. Each
 * key maps every file's language English name to that file's value, or to MISSING_TRANSLATION when
 * the value is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tomlyn;

namespace Solrilor.Languages.Core.Generation
{
    internal class LanguageGenerationModel
    {
        public const string MISSING_TRANSLATION = "MISSING_TRANSLATION";

        public string Namespace { get; }
        public string ClassName { get; }
        public string ClientPropertyName { get; }
        public List<LanguageGenerationSection> Sections { get; }
        public Type LanguagesStoreType { get; }
        public bool UseServerInterceptor { get; }
        public bool UseClientInterceptor { get; }

        public LanguageGenerationModel(
            string rootNamespace,
            List<LanguageGenerationSection> sections,
            Type languagesStoreType,
            bool useServerInterceptor = false,
            bool useClientInterceptor = false)
            : this(rootNamespace, languagesStoreType, useServerInterceptor, useClientInterceptor)
        {
            // Replaces the empty list created by the chained constructor, so the caller's list is
            // used as is.
            Sections = sections;
        }

        public LanguageGenerationModel(
            string rootNamespace,
            ICollection<SourceLanguageFile> sourceFiles,
            Type languagesStoreType,
            bool useServerInterceptor = false,
            bool useClientInterceptor = false)
            : this(rootNamespace, languagesStoreType, useServerInterceptor, useClientInterceptor)
        {
            // The first file serves as the reference for every section and key, so at least one
            // file is required.
            if (sourceFiles.Count == 0)
                throw new ArgumentException("Source files collection is empty", nameof(sourceFiles));

            var referenceFile = sourceFiles.First();

            // Sections or keys that appear only in later files are not included in the model.
            foreach (var section in referenceFile.Entries)
            {
                var entries = new Dictionary<string, Dictionary<string, string>>(section.Value.Count);

                foreach (var entryKey in section.Value.Select(entry => entry.Key))
                {
                    entries[entryKey] = new Dictionary<string, string>(sourceFiles.Count);

                    // If two files share an English language name, the later file's value
                    // overwrites the earlier one.
                    foreach (var file in sourceFiles)
                        entries[entryKey][file.Language.EnglishName] = GetTranslatedValueOrDefault(file, section.Key, entryKey);
                }

                // For example, section key "menu" gives the property name "Menu" and the class
                // name "MenuSection".
                var sectionPrefix = char.ToUpper(section.Key[0]) + section.Key[1..];
                Sections.Add(new LanguageGenerationSection(sectionPrefix + "Section", sectionPrefix, entries));
            }
        }

        private LanguageGenerationModel(
            string rootNamespace,
            Type languagesStoreType,
            bool useServerInterceptor,
            bool useClientInterceptor)
        {
            // For example, "Acme.Shop" gives the namespace "Acme.Shop.Languages", the class
            // "ShopTranslation" and the property "shopTranslation".
            string namespaceLastSegment = rootNamespace.Split('.').Last();

            Namespace = $"{rootNamespace}.Languages";
            ClassName = $"{namespaceLastSegment}Translation";
            ClientPropertyName = $"{namespaceLastSegment.ToLower()}Translation";
            Sections = new List<LanguageGenerationSection>();
            LanguagesStoreType = languagesStoreType;
            UseServerInterceptor = useServerInterceptor;
            UseClientInterceptor = useClientInterceptor;
        }

        private string GetTranslatedValueOrDefault(SourceLanguageFile source, string sectionKey, string entryKey)
        {
            // A missing section, a missing key or a null value all fall back to the
            // MISSING_TRANSLATION marker.
            return source.Entries.TryGetValue(sectionKey, out var section) && section.TryGetValue(entryKey, out string? translation) && translation != null ?
                translation : MISSING_TRANSLATION;
        }
    }

    internal class LanguageGenerationSection
    {
        public string ClassName { get; }
        public string PropertyName { get; }
        public Dictionary<string, Dictionary<string, string>> Entries { get; }

        public LanguageGenerationSection(
            string className,
            string propertyName,
            Dictionary<string, Dictionary<string, string>> entries)
        {
            ClassName = className;
            PropertyName = propertyName;
            Entries = entries;
        }
    }
}
