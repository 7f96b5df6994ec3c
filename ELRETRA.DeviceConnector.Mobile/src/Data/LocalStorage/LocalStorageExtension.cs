/*
 * Stores and loads objects in browser local storage, keyed by the type's simple name.
 */
using Blazored.LocalStorage;

namespace ELRETRA.DeviceConnector.Mobile.Data.LocalStorage;

public static class LocalStorageExtension
{
    /// <summary>
    /// One slot per type name, so two types with the same name in different namespaces overwrite
    /// each other.
    /// </summary>
    public static async Task Set<T>(this ILocalStorageService localStorage, T toStorage) where T : class
    {
        await localStorage.SetItemAsync(typeof(T).Name, toStorage);
    }

    public static async Task<T?> Get<T>(this ILocalStorageService localStorage) where T : class
    {
        return await localStorage.GetItemAsync<T>(typeof(T).Name);
    }
}
