/*
 * Carries a BLE connection setup for a transport as a map from each GATT service UUID to that
 * service's characteristics and how each one is used. Two static instances give ready-made setups
 * for DiaSpect and microINR devices.
 */
using Solrilor.Soldatia.Transport.Ble.Models;

#nullable disable

namespace ELRETRA.DeviceCore.Transport.Configuration;
public class BleConfiguration : TransportConfiguration
{
    public BleConnectionConfiguration BleConfig { get; }

    public BleConfiguration(BleConnectionConfiguration bleConfig)
    {
        BleConfig = bleConfig;
    }

    /// <summary>
    /// Uses two services: the FFF0 service exposes FFF5 for reading and writing, and the FFE0
    /// service exposes FFE1 for notifications. All four UUIDs are 16-bit short forms on the
    /// Bluetooth base UUID.
    /// </summary>
    public static readonly BleConfiguration DiaspectBleConfiguration = new BleConfiguration(
        new BleConnectionConfiguration(
            new Dictionary<Guid, IReadOnlyDictionary<Guid, CharacteristicInfo>>
            {
                [new Guid("0000FFF0-0000-1000-8000-00805F9B34FB")]
                    = new Dictionary<Guid, CharacteristicInfo>
                    {
                        [new Guid("0000FFF5-0000-1000-8000-00805F9B34FB")]
                            = CharacteristicInfo.ReadWriteCharacteristic
                    },
                [new Guid("0000FFE0-0000-1000-8000-00805F9B34FB")]
                    = new Dictionary<Guid, CharacteristicInfo>
                    {
                        [new Guid("0000FFE1-0000-1000-8000-00805F9B34FB")]
                            = CharacteristicInfo.NotifyCharacteristic
                    }
            }));

    /// <summary>
    /// Uses one custom 128-bit service with three characteristics, and all three are subscribed
    /// through indications rather than notifications.
    /// </summary>
    public static readonly BleConfiguration MicroInrBleConfiguration = new BleConfiguration(
        new BleConnectionConfiguration(
            new Dictionary<Guid, IReadOnlyDictionary<Guid, CharacteristicInfo>>
            {
                [new Guid("e6040e93-f2c4-467d-a6df-77c2d9671df7")]
                    = new Dictionary<Guid, CharacteristicInfo>
                    {
                        [new Guid("e6045733-f2c4-467d-a6df-77c2d9671df7")]
                            = CharacteristicInfo.IndicateCharacteristic,
                        [new Guid("e60468ad-f2c4-467d-a6df-77c2d9671df7")]
                            = CharacteristicInfo.IndicateCharacteristic,
                        [new Guid("e604f1fa-f2c4-467d-a6df-77c2d9671df7")]
                            = CharacteristicInfo.IndicateCharacteristic
                    }
            }));
}
