using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Core.Logs;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceConnector.Mobile.Data.Connection;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Configuration;
using Shiny;
using Serilog.Extensions.Logging;
using Serilog.Settings;
using Serilog.Core;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Blazored.LocalStorage;
using CommunityToolkit.Maui;
using MudBlazor.Services;
#if ANDROID
using Android.Content;
using Android.Net;
#endif



namespace ELRETRA.DeviceConnector.Mobile;

public class BluetoothStatusManager : IDisposable
{
    private readonly Android.Bluetooth.BluetoothManager? _bleManager;
    private readonly System.Timers.Timer _timer;

    private bool _previousBleEnabledStatus;

    public event EventHandler<bool> BluetoothAdapterStatusChanged;

    public BluetoothStatusManager()
    {
        _bleManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.BluetoothService) as Android.Bluetooth.BluetoothManager;
        _previousBleEnabledStatus = IsEnabled();

        _timer = new System.Timers.Timer();
        _timer.AutoReset = true;
        _timer.Elapsed += (_, _) => CheckStatus();
        _timer.Interval = 1000;
        _timer.Start();
    }

    public bool IsEnabled()
    {
        return _bleManager!.Adapter!.IsEnabled;
    }

    private void CheckStatus()
    {
        var isBluetoothAdapterEnabled = IsEnabled();

        if (isBluetoothAdapterEnabled != _previousBleEnabledStatus)
        {
            _previousBleEnabledStatus = isBluetoothAdapterEnabled;
            BluetoothAdapterStatusChanged?.Invoke(this, isBluetoothAdapterEnabled);
        }
    }

    void IDisposable.Dispose()
    {
        _bleManager!.Dispose();
        _timer.Dispose();
    }
}

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp
            .CreateBuilder()
            .UseMauiApp<App>()
            .UseShiny()
            .UseMauiCommunityToolkit()
            .ConfigureFonts(fonts => { fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular"); });

        var levelSwitch = new LoggingLevelSwitch
        {
            MinimumLevel = Serilog.Events.LogEventLevel.Information
        };

        var connectorConfig = new ConnectorConfig();
        var mobileLogDirectorySource = new MobileLogDirectorySource();

        var logDirectory = mobileLogDirectorySource.GetLogDirectory();

        Serilog.Log.Logger = new LoggerConfiguration()
            .MinimumLevel.ControlledBy(levelSwitch)
            .Enrich.WithProperty("Area", "Device Connector")
            .WriteTo.AndroidLog(
                outputTemplate: "[{Level}] {Message:l}{NewLine:l}{Exception:l}")
            .WriteTo.File(Path.Combine(logDirectory, "telrozo-link-connector-.log"),
                shared: true, rollingInterval: RollingInterval.Day)
            .CreateLogger();

        builder.Services.AddMauiBlazorWebView();

        var translation = new MobileTranslation();
        translation.ChangeLanguage(LanguagesStore.English);

        builder.Services.AddMudServices();
        builder.Services.AddBlazoredLocalStorage();
        builder.Services.AddSingleton(new LogsUploader(mobileLogDirectorySource));
        builder.Services.AddSingleton<MobileConnector>();
        builder.Services.AddSingleton<IAuthorizationKeyProvider, MobileAuthorizationKeyProvider>();
        builder.Services.AddSingleton<TimezoneSource>();
        builder.Services.AddSingleton<TestComparerCollection>();
        builder.Services.AddSingleton<IInstrumentFactory, MobileInstrumentFactory>();
        builder.Services.AddSingleton(levelSwitch);
        builder.Services.AddSingleton<DeviceLogger>();
        builder.Services.AddSingleton(Log.Logger);
        builder.Services.AddSingleton<IConnectorVersion, ConnectorVersion>();
        builder.Services.AddSingleton(connectorConfig);
        builder.Services.AddSingleton<ConnectorService>();
        builder.Services.AddSingleton(translation);
        builder.Services.AddSingleton<BluetoothStatusManager>();
        builder.Services.AddSingleton<Solrilor.Soldatia.Transport.MobileBle.BleManagerProxy>();
        builder.Services.AddBluetoothLE();

        return builder.Build();
    }
}
