/*
 * Checks how the mobile app is put together. The service provider from CreateMauiApp must resolve
 * every listed service, report version 1.0.0 and start with English text. The tests also check
 * that the translation sections switch with the chosen language and that the language-code
 * attribute accepts only known codes. Test parallelization is turned off for the whole assembly.
 */
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Core.Logs;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceConnector.Mobile;
using ELRETRA.DeviceConnector.Mobile.Components.Layout;
using ELRETRA.DeviceConnector.Mobile.Data.Connection;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Shiny.BluetoothLE;
using Solrilor.Soldatia.Transport.MobileBle;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELRETRA.DeviceConnector.Mobile.Tests;

/// <summary>
/// The app as MauiProgram composes it on the stand-ins, and the translation and validation rules its screens use.
/// </summary>
public class AppCompositionTests
{
    [Fact]
    public void CreateMauiAppResolvesEveryServiceItRegisters()
    {
        // Builds the full app container. A missing or unresolvable registration makes
        // GetRequiredService throw, which fails the test.
        var services = MauiProgram.CreateMauiApp().Services;

        foreach (var type in new[]
                 {
                     typeof(IApplication), typeof(LogsUploader), typeof(MobileConnector), typeof(IAuthorizationKeyProvider),
                     typeof(TimezoneSource), typeof(TestComparerCollection), typeof(IInstrumentFactory),
                     typeof(Serilog.Core.LoggingLevelSwitch), typeof(DeviceLogger), typeof(Serilog.ILogger),
                     typeof(ConnectorConfig), typeof(ConnectorService), typeof(MobileTranslation),
                     typeof(BluetoothStatusManager), typeof(BleManagerProxy), typeof(IBleManager)
                 })
            Assert.NotNull(services.GetRequiredService(type));

        Assert.Equal("1.0.0", services.GetRequiredService<IConnectorVersion>().Version);
        // The LogIn text shows that English is the starting language.
        Assert.Equal("Log In", services.GetRequiredService<MobileTranslation>().Client.LogIn);
    }

    [Fact]
    public void SectionsFollowTheChosenLanguage()
    {
        // Created directly, without the container.
        var translation = new MobileTranslation();

        translation.ChangeLanguage(LanguagesStore.German);
        // Every section follows ChangeLanguage, not only Client.
        Assert.Equal("Benutzer", translation.UsersReport.Users);

        translation.ChangeLanguage(LanguagesStore.English);
        Assert.Equal("Users", translation.UsersReport.Users);
        Assert.Equal("Server not responding", translation.Client.ServerNotResponding);
    }

    /// <summary>
    /// Only "de" is accepted here. An unknown code and the empty string are both rejected.
    /// </summary>
    [Theory]
    [InlineData("de", true)]
    [InlineData("xx", false)]
    [InlineData("", false)]
    public void LanguagesValidAcceptsOnlyKnownCodes(string code, bool valid)
        => Assert.Equal(valid, new LanguagesValidAttribute(false).IsValid(code));
}
