/*
 * Helpers for the Google Sheets sync: loading a service credential, taking the spreadsheet id out
 * of a sheet URL, and folding every .toml file of a translation folder into one RangeData. In that
 * RangeData each value list holds one string per file, in the same order as its language names.
 */
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Sheets.v4;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tomlyn.Model;

namespace Solrilor.Languages.GoogleSheetsApi
{
    public static class GoogleApiHelper
    {
        public static GoogleCredential? GetCredentials(string credentialsFilePath)
        {
            using (var stream = new FileStream(credentialsFilePath, FileMode.Open, FileAccess.Read))
            {
                var credential = GoogleCredential.FromStream(stream);
                // Credentials that need explicit scopes are limited to the Sheets spreadsheets
                // scope; all others are returned as loaded.
                if (credential.IsCreateScopedRequired)
                {
                    credential = credential.CreateScoped(SheetsService.Scope.Spreadsheets);
                }
                return credential;
            }
        }

        /// <summary>
        /// Takes the path segment after "spreadsheets/d/": for ".../spreadsheets/d/abc123/edit" it
        /// returns "abc123", and when no slash follows it returns the whole remainder. The URL must
        /// contain that marker, or indexing the split result throws.
        /// </summary>
        public static string GetSheetIdFromUrl(string url)
        {
            var urlParts = url.Split("spreadsheets/d/");
            if (urlParts[1].Contains("/"))
                return urlParts[1].Split("/")[0];
            return urlParts[1];
        }

        public static RangeData GetRangeDataFromTranslations(string translationDirectoryPath)
        {
            var files = Directory.GetFiles(translationDirectoryPath, "*.toml");
            // Drops the five characters of ".toml", so "en-US.toml" gives "en-US". That name must
            // equal a culture name exactly, and its EnglishName, such as "English (United
            // States)", becomes the column title.
            string[] fileNames = files
                .Select(x => Path.GetFileName(x))
                .ToArray()
                .Select(x => x[..^5])
                .ToArray();
            List<string> languageNames = new List<string>();
            foreach(var file in fileNames)
            {
                var name = Array.Find(System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures), x => x.Name == file)
                    .EnglishName;
                languageNames.Add(name);
            }
            RangeData data = new RangeData(languageNames);
            var parsedLanguages = new List<TableLanguage>();

            // Folds the files from left to right. The first pass reads files[0] and merges
            // files[1], and each later pass merges one more file, so with three files every entry
            // ends with three values in file order. A single file skips the loop and is read
            // below.
            for (int i = 0; i < files.Length - 1; i++)
            {
                if (parsedLanguages == null || parsedLanguages.Count == 0)
                {
                    parsedLanguages = TomlEditor.ReadToml(files[i]);
                }
                var nextParsedLanguage = TomlEditor.ReadToml(files[i + 1]);
                parsedLanguages = TomlEditor.MergeLanguages(parsedLanguages, nextParsedLanguage);
            }
            if (parsedLanguages.Count == 0 && files.Length == 1)
            {
                parsedLanguages = TomlEditor.ReadToml(files[0]);
            }
            data.LanguageDict.AddRange(parsedLanguages);
            return data;
        }
    }
}
