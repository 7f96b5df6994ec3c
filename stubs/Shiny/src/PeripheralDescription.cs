// Part of the Shiny stand-in (not served here): what a run or a test says about the peripherals in range. Bytes are
// hex strings (spaces allowed), UUIDs full 128-bit strings.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Shiny.BluetoothLE;

public class PeripheralDescription
{
    public string Name { get; set; } = "";

    /// <summary>The peripheral's id (the MAC address on Android).</summary>
    public string Uuid { get; set; } = "";

    /// <summary>Bonded with this phone: listed by GetPairedPeripherals and known without a scan.</summary>
    public bool Paired { get; set; }

    /// <summary>Heard by a scan (while not connected); a scan filter matches its services.</summary>
    public bool Advertising { get; set; }

    public List<ServiceDescription> Services { get; set; } = new();

    /// <summary>Sent in order once the host has subscribed to every characteristic named here.</summary>
    public List<NotificationDescription> Notify { get; set; } = new();

    public List<ReplyDescription> Replies { get; set; } = new();

    internal static byte[] Bytes(string? hex) => Convert.FromHexString((hex ?? "").Replace(" ", ""));
}

public class ServiceDescription
{
    public string Uuid { get; set; } = "";
    public List<CharacteristicDescription> Characteristics { get; set; } = new();
}

public class CharacteristicDescription
{
    public string Uuid { get; set; } = "";
    public CharacteristicProperties Properties { get; set; }

    /// <summary>What a read returns until a notification or reply on this characteristic changes it.</summary>
    public string Value { get; set; } = "";
}

public class NotificationDescription
{
    public string Characteristic { get; set; } = "";
    public string Value { get; set; } = "";
}

/// <summary>
/// When written data begins with the Write bytes, the Notify values are sent back.
/// </summary>
public class ReplyDescription
{
    public string Write { get; set; } = "";
    public List<NotificationDescription> Notify { get; set; } = new();
}

public static class PeripheralsFile
{
    public const string EnvironmentVariable = "SHINY_BLE_PERIPHERALS";

    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    /// <summary>
    /// Reads a JSON array of <see cref="PeripheralDescription"/> (camelCase names, properties as "Read, Write").
    /// </summary>
    private static List<PeripheralDescription> Load(string path) =>
        JsonSerializer.Deserialize<List<PeripheralDescription>>(File.ReadAllText(path), Options) ?? new();

    internal static List<PeripheralDescription> LoadFromEnvironment() =>
        Environment.GetEnvironmentVariable(EnvironmentVariable) is { Length: > 0 } path ? Load(path) : new();
}
