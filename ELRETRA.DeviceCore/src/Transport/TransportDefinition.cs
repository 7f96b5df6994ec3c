/*
 * Describes one way to reach a device: the transport kind and its mapped name, the protocol spoken
 * over it, its connection configuration and its reconnect behavior. Two constructors build it in
 * code, one inferring the type from the configuration class and one taking it explicitly. The
 * third rebuilds it from JSON, taking every value as stored. The configuration is the only member
 * that can change afterwards.
 */
using System.Runtime.CompilerServices;
using ELRETRA.DeviceCore.Common;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Core.Options;
using Newtonsoft.Json;

namespace ELRETRA.DeviceCore.Transport;

public class TransportDefinition
{
    public TransportType Type { get; }
    public string TypeName { get; }
    public ProtocolDefinition Protocol { get; }
    /// <summary>
    /// Typed as object: the two code constructors and UpdateConfiguration store a
    /// TransportConfiguration, while the JSON constructor stores whatever object it receives.
    /// </summary>
    public object? Configuration { get; private set; }
    public bool IsReconnectable { get; }
    public bool StartTransmissionOnTransportOpen { get; }
    public DeviceReconnectOption ReconnectOptions { get; }

    public TransportDefinition(
        TransportConfiguration configuration,
        ProtocolDefinition protocol,
        bool isReconnectable = true,
        bool startTransmissionOnTransportOpen = false,
        DeviceReconnectOption? reconnectOptions = null
    )
    {
        Type = GetEnumByConfigurationType(configuration);
        TypeName = Type.GetMapValue();
        Protocol = protocol;
        Configuration = configuration;
        IsReconnectable = isReconnectable;
        StartTransmissionOnTransportOpen = startTransmissionOnTransportOpen;
        // IsReconnectable and ReconnectOptions are set independently, so by default a transport is
        // reconnectable yet carries disabled reconnect options.
        ReconnectOptions = reconnectOptions ?? DeviceReconnectOption.Disabled;
    }

    public TransportDefinition(
    TransportType type,
    TransportConfiguration configuration,
    ProtocolDefinition protocol,
    bool isReconnectable = true,
    bool startTransmissionOnTransportOpen = false,
    DeviceReconnectOption? reconnectOptions = null
    )
    {
        Type = type;
        TypeName = Type.GetMapValue();
        Configuration = configuration;
        Protocol = protocol;
        IsReconnectable = isReconnectable;
        StartTransmissionOnTransportOpen = startTransmissionOnTransportOpen;
        ReconnectOptions = reconnectOptions ?? DeviceReconnectOption.Disabled;
    }
        
    [JsonConstructor]
    public TransportDefinition(
        TransportType type,
        string typeName,
        ProtocolDefinition protocol,
        object? configuration,
        bool isReconnectable,
        bool startTransmissionOnTransportOpen,
        DeviceReconnectOption reconnectOptions
    )
    {
        Type = type;
        // TypeName is taken as stored rather than derived from Type as the other constructors do.
        TypeName = typeName;
        Protocol = protocol;
        Configuration = configuration;
        IsReconnectable = isReconnectable;
        StartTransmissionOnTransportOpen = startTransmissionOnTransportOpen;
        ReconnectOptions = reconnectOptions;
    }

    public void UpdateConfiguration(TransportConfiguration newConfiguration)
    {
        // Type and TypeName stay as they were even if the new configuration is of a different
        // class.
        Configuration = newConfiguration;
    }

    /// <summary>
    /// Subclasses of these configuration classes also match; null or any other class throws
    /// SwitchExpressionException, which makes the first constructor fail for them.
    /// </summary>
    private TransportType GetEnumByConfigurationType(TransportConfiguration configuration) => configuration switch
    {
        SerialConfiguration => TransportType.Serial,
        HidConfiguration => TransportType.Hid,
        BleConfiguration => TransportType.Ble,
        _ => throw new SwitchExpressionException(configuration)
    };
}
