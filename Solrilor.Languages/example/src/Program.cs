/*
 * Command-line example that drives the translation library. It can generate the client and server
 * translation classes, regenerate them while .toml files change, and upload one translation folder
 * to a Google Sheets tab or download every tab back into .toml files. The first argument chooses
 * the command, and a command runs only when the argument count matches exactly; anything else
 * prints the usage line. The exit code is 0 on success, 1 when another watcher is already running
 * and 2 for a usage error. LanguagesStore provides the language list and the type that generation
 * is given.
 */
using System.Diagnostics;
using System.Globalization;
using Solrilor.Languages.Core;
using Solrilor.Languages.Core.Generation;
using Solrilor.Languages.GoogleSheetsApi;
using Solrilor.Languages.Watcher;

namespace Solrilor.Languages.Example;

/// <summary>The languages the example's translation files may use, named after their English names.</summary>
public static class LanguagesStore
{
    public static LanguageBase English { get; } = new LanguageBase("en", "English", "English");
    public static LanguageBase German { get; } = new LanguageBase("de", "Deutsch", "German");
    /// <summary>
    /// Static initialisers run in the order they are written, so English and German are already set
    /// when this list is built; declaring the list above them would fill it with nulls.
    /// </summary>
    public static List<LanguageBase> AllLanguages { get; } = new() { English, German };
}

/// <summary>
/// Calls the library's entry points:
///   generate TRANSLATIONS_DIR OUT_DIR            writes OUT_DIR/client and OUT_DIR/server MobileTranslation.cs
///   watch TRANSLATIONS_DIR OUT_DIR               generates again on every .toml change (one watcher at a time)
///   upload TRANSLATIONS_DIR SHEET_URL CREDENTIALS   the folder's name is the sheet (tab) written
///   download SHEET_URL CREDENTIALS OUT_DIR       writes OUT_DIR/SHEET/CODE.toml per sheet and language
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        switch (args.FirstOrDefault())
        {
            case "generate" when args.Length == 3:
                LanguageFileGeneration.GenerateLanguageFiles(Params(args[1], args[2]));
                Console.WriteLine($"Generated {Path.Combine(args[2], "client")} and {Path.Combine(args[2], "server")}");
                return 0;
            case "watch" when args.Length == 3:
                var memory = new WatcherSharedMemory(WatcherSharedMemory.DEFAULT_MEMORY_PATH);
                // Refuses to start only when the stored pid belongs to another process that is
                // still alive. A pid left by a process that has exited lets this process take
                // over. For example, a stored 4120 whose process ended makes IsRunning false, and
                // the pid is then overwritten.
                if (memory.GetPid() is int pid && pid != Environment.ProcessId && IsRunning(pid))
                {
                    Console.WriteLine($"Another watcher runs already (process {pid})");
                    return 1;
                }
                // The pid is written before watching starts, so a second invocation launched
                // meanwhile sees this process.
                memory.SetPid(Environment.ProcessId);
                Console.WriteLine($"Watching {args[1]}; Ctrl+C stops");
                // The await lasts as long as the watcher runs, and only then does the command
                // return 0.
                await LanguageWatcher.Start(new[] { Params(args[1], args[2]) });
                return 0;
            case "upload" when args.Length == 4:
                // GetFullPath and trimming the trailing separator make "translations/Client/" give
                // "Client"; without the trim, GetFileName would return an empty string.
                var module = Path.GetFileName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(args[1])));
                var (id, sheets) = Connect(args[2], args[3]);
                // Clearing first leaves the tab holding only what this upload writes.
                await sheets.ClearSpreadSheet(id, new List<string> { module });
                await sheets.FillSpreadSheet(id, new Dictionary<string, RangeData> { [module] = GoogleApiHelper.GetRangeDataFromTranslations(args[1]) });
                Console.WriteLine($"Uploaded {args[1]} to sheet {module} of spreadsheet {id}");
                return 0;
            case "download" when args.Length == 4:
                (id, sheets) = Connect(args[1], args[2]);
                foreach (var (sheet, data) in await sheets.GetAllSheetsRangeDatas(id))
                {
                    var dir = Directory.CreateDirectory(Path.Combine(args[3], sheet)).FullName;
                    // The header is "Key" and then the languages' English names.
                    foreach (var language in data.Languages.Skip(1))
                    {
                        // Maps the English language name from the sheet's header back to a culture
                        // name, for example "German" to "de". If no culture has that English name,
                        // First throws and the download stops there.
                        var code = CultureInfo.GetCultures(CultureTypes.AllCultures).First(c => c.EnglishName == language).Name;
                        TomlEditor.CreateNewToml(Path.Combine(dir, code + ".toml"), data, language);
                        Console.WriteLine($"Wrote {Path.Combine(dir, code + ".toml")}");
                    }
                }
                return 0;
            default:
                Console.WriteLine("usage: generate DIR OUT | watch DIR OUT | upload DIR SHEET_URL CREDENTIALS | download SHEET_URL CREDENTIALS OUT");
                return 2;
        }
    }

    /// <summary>
    /// CreateDirectory also succeeds when the folder already exists, so repeated runs write
    /// OUT/server/MobileTranslation.cs and OUT/client/MobileTranslation.cs in place. The server
    /// path is passed before the client path.
    /// </summary>
    private static GenerationParams Params(string translations, string output) => new(
        translations,
        Path.Combine(Directory.CreateDirectory(Path.Combine(output, "server")).FullName, "MobileTranslation.cs"),
        Path.Combine(Directory.CreateDirectory(Path.Combine(output, "client")).FullName, "MobileTranslation.cs"),
        "Solrilor.Languages.Example.Mobile",
        LanguagesStore.AllLanguages,
        typeof(LanguagesStore));

    private static (string, SheetsServiceWrapper) Connect(string url, string credentials) => (
        GoogleApiHelper.GetSheetIdFromUrl(url),
        new SheetsServiceWrapper("Solrilor.Languages.Example", GoogleApiHelper.GetCredentials(credentials)));

    private static bool IsRunning(int pid)
    {
        // GetProcessById throws ArgumentException when no process has that id, and that case
        // counts as not running.
        try { return !Process.GetProcessById(pid).HasExited; }
        catch (ArgumentException) { return false; }
    }
}
