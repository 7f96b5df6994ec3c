using System;
using System.Collections.Generic;

namespace Solrilor.Languages.Core.Generation
{
    /// <summary>
    /// Settings for one generation run; the watcher also uses them to find the path to watch.
    /// </summary>
    public class GenerationParams
    {
        /// <summary>
        /// The .toml file path of the Langauge Files
        /// </summary>
        public string TranslationsPath { get; }

        /// <summary>
        /// Path of the Server Language File
        /// </summary>
        public string ServerFilePath { get; }

        /// <summary>
        /// Path of the Client Language File
        /// </summary>
        public string ClientFilePath { get; }

        /// <summary>
        /// Name of the root namespace
        /// </summary>
        public string RootNamespace { get; }

        /// <summary>
        /// All available languages
        /// </summary>
        public IEnumerable<LanguageBase> AvailableLanguages { get; }

        public Type LanguagesStoreType { get; }

        public bool UseServerInterceptor { get; }

        public bool UseClientInterceptor { get; }

        /// <summary>
        /// An empty server or client path turns off that output.
        /// </summary>
        public GenerationParams(
            string translationsPath, 
            string serverFilePath, 
            string clientFilePath, 
            string rootNamespace, 
            IEnumerable<LanguageBase> availableLanguages,
            Type languagesStoreType, 
            bool useServerInterceptor = false, 
            bool useClientInterceptor = false)
        {
            TranslationsPath = translationsPath;
            ServerFilePath = serverFilePath;
            ClientFilePath = clientFilePath;
            RootNamespace = rootNamespace;
            AvailableLanguages = availableLanguages;
            LanguagesStoreType = languagesStoreType;
            UseServerInterceptor = useServerInterceptor;
            UseClientInterceptor = useClientInterceptor;
        }
    }
}
