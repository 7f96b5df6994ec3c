/*
 * Regenerates the .cs language files whenever a .toml file in a watched translations folder
 * changes or is renamed, using one FileSystemWatcher per GenerationParams. Start never returns, so
 * the watchers keep running until the process ends.
 */
using Solrilor.Languages.Core.Generation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Solrilor.Languages.Watcher
{
    public static class LanguageWatcher
    {
        public static async Task Start(IEnumerable<GenerationParams> generationParams)
        {
            List<FileSystemWatcher> watchers = new();
            Watch(generationParams, watchers);
            // Keeps the method, and with it the watcher list, alive indefinitely; the returned
            // task never completes.
            while (true)
            {
                await Task.Delay(100);
            }
        }

        private static void Watch(IEnumerable<GenerationParams> generationParams, List<FileSystemWatcher> watchers)
        {
            foreach (GenerationParams p in generationParams)
            {
                FileSystemWatcher watcher = new(p.TranslationsPath, "*.toml");
                // Each handler captures its own p, so a change in one folder regenerates only that
                // folder's files.
                watcher.Changed += (s, e) => FileChanged(p);
                watcher.Renamed += (s, e) => FileChanged(p);
                watcher.EnableRaisingEvents = true;
                watchers.Add(watcher);
            }
        }

        private static void FileChanged(GenerationParams generationParams)
        {
            // Any exception, such as one from a half-written file that fails to parse, is dropped
            // so the watcher keeps running; a failed run reports nothing.
            try
            {
                LanguageFileGeneration.GenerateLanguageFiles(generationParams);
            }
            catch
            {
            }
        }
    }
}
