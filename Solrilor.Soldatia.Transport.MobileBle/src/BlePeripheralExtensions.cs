/*
 * Helpers that compare and format service and characteristic UUIDs by parsing strings into Guids,
 * so letter case and format differences don't matter.
 */
using System;
using System.Collections.Generic;
using Solrilor.Soldatia.Transport.Ble.Models;
using Shiny.BluetoothLE;

namespace Solrilor.Soldatia.Transport.MobileBle;

internal static class BlePeripheralExtensions
{
    /// <summary>
    /// A malformed UUID string throws FormatException; only the characteristic overload tolerates a
    /// null dictionary, returning false.
    /// </summary>
    public static bool ContainsUUID(this IReadOnlyDictionary<Guid, IReadOnlyDictionary<Guid, CharacteristicInfo>> bleServices, string serviceUUID) =>
        bleServices.ContainsKey(new Guid(serviceUUID));
    
    public static bool ContainsUUID(this IReadOnlyDictionary<Guid, CharacteristicInfo> bleCharacteristics, string characteristicUUID) =>
        bleCharacteristics?.ContainsKey(new Guid(characteristicUUID)) == true;

    public static bool EqualsUUID(this string first, Guid second) => new Guid(first) == second;
    
    public static string ToUUID(this Guid guid) => guid.ToString();
}
