// Stand-in for Shiny.Core 3.x (not served here): the members that Solrilor.Soldatia.Transport.MobileBle and ELRETRA.DeviceConnector.Mobile call.
using System.Reactive.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Shiny.BluetoothLE;

namespace Shiny;

public enum AccessState
{
    Available
}

public interface INotifyReadOnlyCollection<out T> : IReadOnlyCollection<T>
{
}

public static class RxExtensions
{
    /// <summary>
    /// Runs the async handler for every item without waiting for the previous one to finish.
    /// </summary>
    public static IDisposable SubscribeAsyncConcurrent<T>(this IObservable<T> observable, Func<T, Task> onNextAsync) =>
        observable.Select(x => Observable.FromAsync(() => onNextAsync(x))).Merge().Subscribe();
}

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers the BLE manager. Its peripherals come from the JSON file named by the environment variable
    /// SHINY_BLE_PERIPHERALS (see <see cref="PeripheralsFile"/>); without it no peripheral is in range.
    /// </summary>
    public static IServiceCollection AddBluetoothLE(this IServiceCollection services)
    {
        services.TryAddSingleton<IBleManager>(_ => new BleManager(PeripheralsFile.LoadFromEnvironment()));
        return services;
    }
}
