/*
 * Page shell that applies a fixed MudBlazor theme and hosts the dialog and snackbar providers. It
 * renders the routed page's Body in a centred article above two bottom bars. It also ties
 * connection availability to the Bluetooth adapter: on init it subscribes to
 * BluetoothStatusManager's change event and reads the current state. Enabling the adapter requests
 * access and allows connections, while disabling it stops scanning and blocks them. Dispose
 * removes the subscription so the singleton manager stops calling into a discarded layout.
 */
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Mobile.Languages;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Routing;
using MudBlazor;

namespace ELRETRA.DeviceConnector.Mobile.Shared;

public partial class MainLayout : LayoutComponentBase, IDisposable
{
    [Inject] private ConnectorService connectorService { get; set; } = default!;
    [Inject] private BluetoothStatusManager bluetoothStatusManager { get; set; } = default!;
    [Inject] private Solrilor.Soldatia.Transport.MobileBle.BleManagerProxy bleManager { get; set; } = default!;

    private bool _bleEnabled;
    /// <summary>
    /// Both palettes hold the same colours, so light and dark mode render identically.
    /// </summary>
    MudTheme defaultTheme = new MudTheme()
    {

        PaletteLight = new PaletteLight()
        {
            Primary = "#ffa500",
            Secondary = "#2babe2",
            Success = "#8cc63e",
            Warning = "#ffa500",
            Error = "#b7272d"
        },
        PaletteDark = new PaletteDark()
        {
            Primary = "#ffa500",
            Secondary = "#2babe2",
            Success = "#8cc63e",
            Warning = "#ffa500",
            Error = "#b7272d"
        }
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This attribute is put on every element the layout emits, including those inside the
        // literal bottom-bar markup, so the layout's scoped styles match them.
        const string scope = "b-qfi4ko6a94";
        const string spacing = "\r\n        ";

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "page");
        builder.AddAttribute(2, scope);
        builder.OpenElement(3, "main");
        builder.AddAttribute(4, scope);

        builder.OpenComponent<MudThemeProvider>(5);
        builder.AddComponentParameter(6, "Theme", defaultTheme);
        builder.CloseComponent();
        builder.AddMarkupContent(7, spacing);

        // The dialog and snackbar providers are rendered once here so MudBlazor dialogs and
        // snackbars can appear on any page using this layout.
        builder.OpenComponent<MudDialogProvider>(8);
        builder.CloseComponent();
        builder.AddMarkupContent(9, spacing);

        builder.OpenComponent<MudSnackbarProvider>(10);
        builder.CloseComponent();
        builder.AddMarkupContent(11, spacing);

        builder.OpenComponent<MudLayout>(12);
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(layoutBuilder =>
        {
            layoutBuilder.OpenComponent<MudMainContent>(14);
            layoutBuilder.AddAttribute(15, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(16, "article");
                contentBuilder.AddAttribute(17, "class", "content");
                contentBuilder.AddAttribute(18, "style", "text-align: center");
                contentBuilder.AddAttribute(19, scope);
                contentBuilder.AddContent(20, Body);
                contentBuilder.CloseElement();
            }));
            layoutBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(21, "\r\n        <div class=\"bottom-bar-1\" b-qfi4ko6a94></div>\r\n        <div class=\"bottom-bar-2\" b-qfi4ko6a94></div>");
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // Subscribing before reading the current state means a change in between is still
        // delivered rather than lost. When Bluetooth starts off, connections are left as they are
        // rather than explicitly blocked.
        bluetoothStatusManager.BluetoothAdapterStatusChanged += BluetoothStatusChanged;
        _bleEnabled = bluetoothStatusManager.IsEnabled();

        if (_bleEnabled)
        {
            connectorService.AllowConnections();
        }

        base.OnInitialized();
    }

    public void BluetoothStatusChanged(object obj, bool isEnabled)
    {
        _bleEnabled = isEnabled;

        if (_bleEnabled)
        {
            // Access is requested again each time the adapter turns on, and the result of the
            // request is ignored.
            bleManager.RequestAccess().Subscribe();
            connectorService.AllowConnections();
        }
        else
        {
            bleManager.StopScan();
            connectorService.BlockConnections();
        }

        NotifyChange();
    }

    public void Dispose()
    {
        if (bluetoothStatusManager != null)
        {
            bluetoothStatusManager.BluetoothAdapterStatusChanged -= BluetoothStatusChanged;
        }
    }

    private void NotifyChange()
    {
        // BluetoothStatusChanged is raised from the status manager's timer callback, off the
        // render thread, so the re-render is dispatched through InvokeAsync. The returned task is
        // not awaited.
        InvokeAsync(async () => { StateHasChanged(); });
    }
}
