namespace ELRETRA.DeviceConnector.Mobile;

/// <summary>
/// The MAUI application: one window showing the page that hosts the Blazor UI.
/// </summary>
public partial class App : Application
{
    public App()
    {
        InitializeComponent();
    }

    protected override Window CreateWindow(IActivationState? activationState) => new(new MainPage());
}
