/*
 * Ties a protocol type to the set of commands it supports and an optional model checker. When no
 * capabilities are given, whether through the constructor or through the implicit conversion from
 * ProtocolType, the default set is every delegate type nested in that protocol's
 * command-definitions class.
 */
using System.Runtime.CompilerServices;
using Solrilor.Soldatia.Protocol.Diaspect.Commands;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.MicroINR.Commands;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands;
using Solrilor.Soldatia.Protocol.BiosenCLine.Commands;
using Solrilor.Soldatia.Protocol.ASTM.Commands;

namespace ELRETRA.DeviceCore.Transport.Protocol;

public class ProtocolDefinition
{
    public ProtocolType Type { get; }
    public ProtocolCapabilities Capabilities { get; }
    public ProtocolCheckerModel? ModelChecker { get; }

    public ProtocolDefinition(ProtocolType type, ProtocolCapabilities? capabilities = null, ProtocolCheckerModel? modelChecker = null)
    {
        Type = type;
        // Null capabilities fall back to the full default set, and an unknown protocol type makes
        // this constructor throw.
        Capabilities = capabilities ?? GetDefaultCapabilities(type);
        ModelChecker = modelChecker;
    }

    /// <summary>
    /// Lets a bare ProtocolType be used wherever a ProtocolDefinition is expected, giving default
    /// capabilities and no model checker.
    /// </summary>
    public static implicit operator ProtocolDefinition(ProtocolType protocolType) => new ProtocolDefinition(protocolType, GetDefaultCapabilities(protocolType), null);

    /// <summary>
    /// Gets the supported protocol commands.
    /// </summary>
    /// <returns>Capabilities holding the supported protocol commands.</returns>
    /// <exception cref="SwitchExpressionException">
    /// Thrown when the protocol type is not yet registered.
    /// </exception>
    private static ProtocolCapabilities GetDefaultCapabilities(ProtocolType protocolType)
    {
        // Each call builds a fresh capabilities object. The four micro INR variants (BLE and USB,
        // each with and without the US suffix) share one command-definitions class and so get
        // identical capabilities. A type not listed here reaches the discard arm and throws.
        return protocolType switch
        {
            ProtocolType.DIASPECT_TM => new ProtocolCapabilitiesBuilder(typeof(DiaspectCommandDefinitions)).Build(),
            ProtocolType.DIASPECT_TM_2_0 => new ProtocolCapabilitiesBuilder(typeof(DiaspectEnhancedCommandDefinitions)).Build(),
            ProtocolType.HL7 => new ProtocolCapabilitiesBuilder(typeof(HL7CommandDefinitions)).Build(),
            ProtocolType.POCT1_A2 => new ProtocolCapabilitiesBuilder(typeof(PoctCommandDefinitions)).Build(),
            ProtocolType.MICRO_INR_BLE => new ProtocolCapabilitiesBuilder(typeof(MicroInrCommandDefinitions)).Build(),
            ProtocolType.MICRO_INR_BLE_US => new ProtocolCapabilitiesBuilder(typeof(MicroInrCommandDefinitions)).Build(),
            ProtocolType.MICRO_INR_USB => new ProtocolCapabilitiesBuilder(typeof(MicroInrCommandDefinitions)).Build(),
            ProtocolType.MICRO_INR_USB_US => new ProtocolCapabilitiesBuilder(typeof(MicroInrCommandDefinitions)).Build(),
            ProtocolType.LIS2_A2 => new ProtocolCapabilitiesBuilder(typeof(Lis2A2CommandDefinitions)).Build(),
            ProtocolType.BIOSEN => new ProtocolCapabilitiesBuilder(typeof(BiosenCLineCommandDefinitions)).Build(),
            ProtocolType.ASTM => new ProtocolCapabilitiesBuilder(typeof(AstmCommandDefinitions)).Build(),
            _ => throw new SwitchExpressionException(protocolType)
        };
    }
}
