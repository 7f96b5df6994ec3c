/*
 * Describes which operations a characteristic supports with four flags that are set once; the
 * static presets cover each single flag plus combined read and write.
 */
namespace Solrilor.Soldatia.Transport.Ble.Models;

public class CharacteristicInfo
{
    public bool Read { get; }
    public bool Write { get; }
    public bool Indicate { get; }
    public bool Notify { get; }

    public CharacteristicInfo(bool read, bool write, bool indicate, bool notify)
    {
        Read = read;
        Write = write;
        Indicate = indicate;
        Notify = notify;
    }

    /// <summary>
    /// Each preset is one shared instance, but its flags are get-only, so reusing it across
    /// services cannot change another service's configuration.
    /// </summary>
    public static CharacteristicInfo ReadCharacteristic { get; } = new(true, false, false, false);
    public static CharacteristicInfo WriteCharacteristic { get; } = new(false, true, false, false);
    public static CharacteristicInfo ReadWriteCharacteristic { get; } = new(true, true, false, false);
    public static CharacteristicInfo IndicateCharacteristic { get; } = new(false, false, true, false);
    public static CharacteristicInfo NotifyCharacteristic { get; } = new(false, false, false, true);
}
