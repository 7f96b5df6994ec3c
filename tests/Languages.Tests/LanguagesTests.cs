/*
 * Tests the translation tooling. It generates a C# client class from per-language TOML files, then
 * compiles and loads it with Roslyn. Other tests cover regeneration through the watcher after a
 * TOML edit, a round trip of translations through the Google Sheets wrapper with GOOGLE_SHEETS_DIR
 * set to a local directory, and a process id kept in the watcher's memory file. Each test works in
 * its own new directory under the system temp folder. LanguagesStore supplies the languages and
 * the type handed to the generator, and Exclaim is a sample interceptor.
 */
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Solrilor.Languages.Core;
using Solrilor.Languages.Core.Generation;
using Solrilor.Languages.GoogleSheetsApi;
using Solrilor.Languages.Watcher;
using Xunit;

namespace Languages.Tests;

/// <summary>
/// Passed to the generator by type through GenerationParams, with English and German as its two
/// languages.
/// </summary>
public static class LanguagesStore
{
    public static LanguageBase English { get; } = new("en", "English", "English");
    public static LanguageBase German { get; } = new("de", "Deutsch", "German");
    public static List<LanguageBase> AllLanguages { get; } = new() { English, German };
}

public class Exclaim : ITranslationInterceptor
{
    /// <summary>
    /// Appends "!" to every translated value, e.g. "Log In" becomes "Log In!".
    /// </summary>
    public string Intercept(string translationKey, string translatedValue) => translatedValue + "!";
}

public class LanguagesTests
{
    /// <summary>
    /// A GUID in N form keeps the directories of repeated runs apart.
    /// </summary>
    private static string TempDir()
        => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "languages-tests", Guid.NewGuid().ToString("N"))).FullName;

    private static string WriteTranslations()
    {
        var dir = TempDir();
        // de.toml lacks the LogOut key that en.toml has. The escaped quotes check that TOML
        // escapes survive into the generated strings.
        File.WriteAllText(Path.Combine(dir, "de.toml"), "[client]\nLogIn = \"Anmelden\"\n[alerts]\nDeviceError = \"Gerät hat \\\"Fehler\\\" gesendet\"\n");
        File.WriteAllText(Path.Combine(dir, "en.toml"), "[client]\nLogIn = \"Log In\"\nLogOut = \"Log Out\"\n[alerts]\nDeviceError = \"Device sent \\\"Error\\\"\"\n");
        return dir;
    }

    /// <summary>
    /// The interceptor flag makes the generated class offer a constructor that takes an
    /// ITranslationInterceptor.
    /// </summary>
    private static GenerationParams Params(string dir, string client, bool interceptor = false)
        => new(dir, "", client, "Acme.Mobile", LanguagesStore.AllLanguages, typeof(LanguagesStore), useClientInterceptor: interceptor);

    [Fact]
    public void Generation_GivesAClassWithEachKeysTextPerLanguage()
    {
        var dir = WriteTranslations();
        var client = Path.Combine(dir, "MobileTranslation.cs");
        LanguageFileGeneration.GenerateLanguageFiles(Params(dir, client, interceptor: true));

        // References every loaded assembly that has a file on disk, so the generated code compiles
        // against the library types it uses. Dynamic or location-less assemblies cannot be loaded
        // from a file.
        var references = AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic && a.Location != "").Select(a => MetadataReference.CreateFromFile(a.Location));
        var compilation = CSharpCompilation.Create("Generated", new[] { CSharpSyntaxTree.ParseText(File.ReadAllText(client)) },
            references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
        using var image = new MemoryStream();
        var emit = compilation.Emit(image);
        // On failure the compiler diagnostics become the assertion message.
        Assert.True(emit.Success, string.Join("\n", emit.Diagnostics));
        // The generated class sits in the given namespace plus .Languages and takes the client
        // file's name.
        var type = Assembly.Load(image.ToArray()).GetType("Acme.Mobile.Languages.MobileTranslation")!;

        string Text(object translation, string section, string key)
        {
            // Sections are properties of the translation object, and keys are string properties of
            // each section, e.g. Client then LogIn.
            var s = type.GetProperty(section)!.GetValue(translation)!;
            return (string)s.GetType().GetProperty(key)!.GetValue(s)!;
        }
        var plain = (ITranslation)Activator.CreateInstance(type)!;
        plain.ChangeLanguage(LanguagesStore.German);
        Assert.Equal("Anmelden", Text(plain, "Client", "LogIn"));
        Assert.Equal("Gerät hat \"Fehler\" gesendet", Text(plain, "Alerts", "DeviceError"));
        // English is the reference language even when de.toml is listed first: its extra key stays.
        Assert.Equal("MISSING_TRANSLATION", Text(plain, "Client", "LogOut"));
        plain.ChangeLanguage(LanguagesStore.English);
        Assert.Equal("Log Out", Text(plain, "Client", "LogOut"));

        // This constructor takes the interceptor, which is then applied to every value read.
        var intercepted = (ITranslation)Activator.CreateInstance(type, new Exclaim())!;
        intercepted.ChangeLanguage(LanguagesStore.English);
        Assert.Equal("Log In!", Text(intercepted, "Client", "LogIn"));
    }

    [Fact]
    public async Task Watch_EditOfATomlFileRegenerates()
    {
        var dir = WriteTranslations();
        var client = Path.Combine(TempDir(), "MobileTranslation.cs");
        // The watcher is left running in the background, and its return value is discarded.
        _ = LanguageWatcher.Start(new[] { Params(dir, client) });

        File.WriteAllText(Path.Combine(dir, "en.toml"), "[client]\nLogIn = \"Sign In\"\n[alerts]\nDeviceError = \"Error\"\n");
        // Polls every 50 ms for up to 5000 ms until the regenerated file holds the new text.
        for (var waited = 0; waited < 5000 && !(File.Exists(client) && File.ReadAllText(client).Contains("\"Sign In\"")); waited += 50)
            await Task.Delay(50);
        Assert.Contains("\"Sign In\"", File.ReadAllText(client));
    }

    [Fact]
    public async Task Sheets_UploadThenDownloadGivesBackTheSameKeysAndValues()
    {
        var source = TempDir();
        File.WriteAllText(Path.Combine(source, "en.toml"), "[client]\nLogIn = \"Log In\"\nLogOut = \"Log Out\"\n[alerts]\nDeviceError = \"Device sent Error!\"\n");
        File.WriteAllText(Path.Combine(source, "de.toml"), "[client]\nLogIn = \"Anmelden\"\nLogOut = \"Abmelden\"\n[alerts]\nDeviceError = \"Gerät hat Fehler gesendet!\"\n");
        var store = TempDir();
        // The wrapper is pointed at this directory through the environment variable.
        Environment.SetEnvironmentVariable("GOOGLE_SHEETS_DIR", store);
        // Leftover rows of different widths must be removed by the clear before the fill.
        File.WriteAllText(Path.Combine(store, "sheet1.json"), "{\"Mobile\": [[\"stale\", \"row\"], [\"x\", \"y\", \"z\", \"w\"]]}");
        var credentials = Path.Combine(store, "credentials.json");
        File.WriteAllText(credentials, "{\"type\": \"authorized_user\", \"client_id\": \"a\", \"client_secret\": \"b\", \"refresh_token\": \"c\"}");
        // The id is taken from the /d/ segment of the URL, here sheet1, which matches the JSON
        // file name.
        var id = GoogleApiHelper.GetSheetIdFromUrl("https://docs.google.com/spreadsheets/d/sheet1/edit#gid=0");

        // An authorized-user credential needs no scoping and must still be handed on.
        var sheets = new SheetsServiceWrapper("tests", GoogleApiHelper.GetCredentials(credentials) ?? throw new Exception("no credential"));
        await sheets.ClearSpreadSheet(id, new List<string> { "Mobile" });
        await sheets.FillSpreadSheet(id, new Dictionary<string, RangeData> { ["Mobile"] = GoogleApiHelper.GetRangeDataFromTranslations(source) });
        // The download returns every sheet by name, and only Mobile is used.
        var downloaded = (await sheets.GetAllSheetsRangeDatas(id))["Mobile"];

        var target = TempDir();
        foreach (var (code, language) in new[] { ("en", "English"), ("de", "German") })
        {
            // Rebuilds each language's TOML from the downloaded rows, choosing the column by
            // language name.
            TomlEditor.CreateNewToml(Path.Combine(target, code + ".toml"), downloaded, language);
            // Compared as flattened table.key=value strings, so formatting does not matter but key
            // order does.
            Assert.Equal(Flatten(Path.Combine(source, code + ".toml")), Flatten(Path.Combine(target, code + ".toml")));
        }
    }

    /// <summary>
    /// Single() requires each key to have exactly one value.
    /// </summary>
    private static IEnumerable<string> Flatten(string toml)
        => TomlEditor.ReadToml(toml).SelectMany(t => t.Language.Select(e => $"{t.TableName}.{e.Key}={e.Value.Single()}"));

    [Fact]
    public void PidFile_IsKeptAcrossInstancesOfTheGuard()
    {
        var path = Path.Combine(TempDir(), "watcher-memory");
        var first = new WatcherSharedMemory(path);
        // A new file holds no pid, so GetPid gives null.
        Assert.Null(first.GetPid());
        first.SetPid(4321);
        // A second instance on the same path reads 4321, so the pid lives in the file rather than
        // in the object.
        Assert.Equal(4321, new WatcherSharedMemory(path).GetPid());
    }
}
