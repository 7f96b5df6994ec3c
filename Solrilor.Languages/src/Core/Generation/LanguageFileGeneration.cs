using System.IO;
using System.Linq;

namespace Solrilor.Languages.Core.Generation
{
    /// <summary>
    /// Represents the logic for generating language files.
    /// </summary>
    public static class LanguageFileGeneration
    {

        /// <summary>
        /// Generates .cs language files from .toml language files located in <see cref="GenerationParams.TranslationsPath"/>.
        /// </summary>
        public static void GenerateLanguageFiles(GenerationParams generationParams)
        {
            var generator = new LanguageFileGenerator();

            // Every .toml file in the folder must parse and name a known language, or the whole
            // run throws before anything is written. The files follow the order of the available
            // languages, so the first of them that has a file is the key reference.
            var languages = Directory.EnumerateFiles(generationParams.TranslationsPath, "*.toml")
                .Distinct()
                .Where(s => !string.IsNullOrEmpty(s))
                .Select(s => SourceLanguageFile.FromToml(s, generationParams.AvailableLanguages))
                .OrderBy(f => generationParams.AvailableLanguages.ToList().IndexOf(f.Language))
                .ToArray();

            var generationModel = new LanguageGenerationModel(
                    generationParams.RootNamespace,
                    languages,
                    generationParams.LanguagesStoreType,
                    generationParams.UseServerInterceptor,
                    generationParams.UseClientInterceptor);
            

            // Each output is written only when its path is set, so one side can be generated
            // alone.
            if (!string.IsNullOrEmpty(generationParams.ServerFilePath))
            {
                generator.GenerateServerLanguageFile(generationParams.ServerFilePath, generationModel);
            }

            if (!string.IsNullOrEmpty(generationParams.ClientFilePath))
            {
                generator.GenerateClientLanguageFile(generationParams.ClientFilePath, generationModel);
            }
        }
    }
}
