/*
 * Builds the protocol, transport and options objects for a device from its transport and protocol
 * definitions, for either a live connection or a search. Both public methods resolve protocol and
 * checker through GetProtocolAndChecker and options through GetOptions, and differ only in
 * transport: a parser's transport for connections and a search object for searches. Supported
 * pairs are BLE with either MicroINR variant or with Diaspect TM 2.0; anything else throws
 * PlatformNotSupportedException. The injected BLE manager, connector, comparers and timezone
 * source are shared by every object created.
 */
using ELRETRA.DeviceConnector.Core;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.Commands;
using ELRETRA.DeviceConnector.Core.Utils.TestComparer;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced;
using Solrilor.Soldatia.Protocol.MicroINR.Ble;
using Solrilor.Soldatia.Transport.MobileBle;

namespace ELRETRA.DeviceConnector.Mobile.Data.Connection;

public class MobileInstrumentFactory : IInstrumentFactory
{
    private readonly BleManagerProxy _bleManager;
    private readonly MobileConnector _connector;
    private readonly TestComparerCollection _testComparerCollection;
    private readonly TimezoneSource _timezoneSource;

    public MobileInstrumentFactory(BleManagerProxy bleManager, MobileConnector connector, TestComparerCollection testComparerCollection, TimezoneSource timezoneSource)
    {
        _bleManager = bleManager;
        _connector = connector;
        _testComparerCollection = testComparerCollection;
        _timezoneSource = timezoneSource;
    }

    /// <summary>
    /// Transport is resolved before protocol, so an unsupported protocol surfaces here as the
    /// "Transport ... not supported" error. The resulting ConfigurationConnection gets a checker
    /// that may be null.
    /// </summary>
    public ConfigurationConnection CreateConnection(SyncConnectedDevice device, ConnectorClient client, ILogger logger)
    {
        var transport = GetTransport(device.Transport, device.ConnectionUniqueName, logger);

        var (protocol, checker) = GetProtocolAndChecker(device.Transport.Protocol, device.DeviceId, client, logger);

        return new ConfigurationConnection(device.DeviceId, transport, protocol, GetOptions(device.Transport), checker);
    }

    /// <summary>
    /// Unlike CreateConnection, the protocol is resolved first, so an unsupported protocol raises
    /// the "Protocol ... not supported" error. The search needs no connection name.
    /// </summary>
    public SearchedDevice CreateSearch(SyncSearchDevice search, ConnectorClient client, ILogger logger)
    {
        var (protocol, checker) = GetProtocolAndChecker(search.Transport.Protocol, search.DeviceId, client, logger);

        var transport = GetTransportSearch(search.Transport, logger);
        return new SearchedDevice(search.DeviceId, protocol, transport, checker, GetOptions(search.Transport));
    }

    /// <summary>
    /// For DIASPECT_TM_2_0 the definition's reconnect options are replaced by a fixed
    /// DeviceReconnectOption of 20 seconds and 4; every other protocol keeps
    /// transport.ReconnectOptions. StartTransmissionOnTransportOpen passes through unchanged.
    /// </summary>
    private static DeviceOptions GetOptions(TransportDefinition transport)
    {
        var reconnectOptions = transport.Protocol.Type == ProtocolType.DIASPECT_TM_2_0 ? new DeviceReconnectOption(TimeSpan.FromSeconds(20), 4) : transport.ReconnectOptions;

        return new DeviceOptions(transport.StartTransmissionOnTransportOpen, reconnectOptions);
    }

    /// <summary>
    /// Both MicroINR variants get a paired search and Diaspect TM 2.0 a scanning search, each built
    /// from the BleConfig deserialized from the definition's configuration text. A non-BLE
    /// transport breaks out of its case and reaches the throw, as does any other protocol.
    /// </summary>
    private ITransportSearch GetTransportSearch(TransportDefinition transport, ILogger logger)
    {
        switch (transport.Protocol.Type)
        {
            case ProtocolType.MICRO_INR_BLE:
                {
                    if (transport.Type == TransportType.Ble)
                    {
                        var configuration = TransportConfiguration.Deserialize<BleConfiguration>(transport.Configuration.ToString()!)!;

                        return new MobileBlePairedSearch(_bleManager, configuration.BleConfig, logger);
                    }
                }
                break;

            case ProtocolType.MICRO_INR_BLE_US:
                {
                    if (transport.Type == TransportType.Ble)
                    {
                        var configuration = TransportConfiguration.Deserialize<BleConfiguration>(transport.Configuration.ToString()!)!;

                        return new MobileBlePairedSearch(_bleManager, configuration.BleConfig, logger);
                    }
                }
                break;

            case ProtocolType.DIASPECT_TM_2_0:
                {
                    if (transport.Type == TransportType.Ble)
                    {
                        var configuration = TransportConfiguration.Deserialize<BleConfiguration>(transport.Configuration.ToString()!)!;

                        return new MobileBleScanningSearch(_bleManager, configuration.BleConfig, logger);
                    }
                }
                break;
        }

        throw new PlatformNotSupportedException($"Transport {transport.Type} not supported");
    }

    private (IProtocol, ProtocolDataChecker) GetProtocolAndChecker(ProtocolDefinition protocol, int deviceId, ConnectorClient client, ILogger logger)
    {
        // The checker is null when the definition has no ModelChecker; otherwise its invalid-model
        // callback reports a type mismatch for this device through InvokeInvalidFormatError.
        var checker = protocol.ModelChecker == null
            ? null
            : new ProtocolDataChecker(protocol.ModelChecker.ValidModel, protocol.ModelChecker.InvalidCallbackModels, () => InvokeInvalidFormatError(deviceId, client, logger));

        IProtocol iProtocol;
        // Each branch passes _connector.GenerateName(), which is cached process-wide after its
        // first non-empty result, so every protocol built shares one connector name.
        switch (protocol.Type)
        {
            case ProtocolType.MICRO_INR_BLE:
                // Both MicroINR variants use the same protocol class; the EK21 variant differs
                // only by passing adjustForUS.
                iProtocol = new BleMicroInr(MicroInrLinkCommandsMapper.GetMicroInrCommands(protocol.Capabilities, deviceId, client, _testComparerCollection, _connector.GenerateName(), _timezoneSource, adjustForUS: false));
                break;

            case ProtocolType.MICRO_INR_BLE_US:
                iProtocol = new BleMicroInr(MicroInrLinkCommandsMapper.GetMicroInrCommands(protocol.Capabilities, deviceId, client, _testComparerCollection, _connector.GenerateName(), _timezoneSource, adjustForUS: true));
                break;

            case ProtocolType.DIASPECT_TM_2_0:
                // Diaspect receives the logger directly and no test comparers, unlike the MicroINR
                // mapping.
                iProtocol = new DiaspectEnhanced(logger, DiaspectEnhancedCommandsMapper.GetDiaspectEnhancedCommands(protocol.Capabilities, deviceId, client, _connector.GenerateName(), _timezoneSource));
                break;

            default:
                throw new PlatformNotSupportedException($"Protocol {protocol.Type} not supported");
        }

        return (iProtocol, checker!);
    }

    /// <summary>
    /// Mirrors GetTransportSearch but builds a paired or scanning parser bound to
    /// connectionUniqueName and returns only its Transport. The error message here interpolates the
    /// whole definition rather than its type.
    /// </summary>
    private ITransport GetTransport(TransportDefinition transport, string connectionUniqueName, ILogger logger)
    {
        switch (transport.Type)
        {
            case TransportType.Ble:
                switch (transport.Protocol.Type)
                {
                    case ProtocolType.MICRO_INR_BLE:
                    case ProtocolType.MICRO_INR_BLE_US:
                        {
                            var bleParameters = TransportConfiguration.Deserialize<BleConfiguration>(transport.Configuration.ToString()!)!;
                            return new MobileBlePairedParser(_bleManager, connectionUniqueName, bleParameters.BleConfig, logger).Transport;
                        }
                    case ProtocolType.DIASPECT_TM_2_0:
                        {
                            var bleParameters = TransportConfiguration.Deserialize<BleConfiguration>(transport.Configuration.ToString()!)!;
                            return new MobileBleScanningParser(_bleManager, connectionUniqueName, bleParameters.BleConfig, logger).Transport;
                        }
                }
                break;
        }

        throw new PlatformNotSupportedException($"Transport {transport} not supported");
    }

    /// <summary>
    /// Starts the mismatch registration on the thread pool without awaiting it, so the checker's
    /// callback returns at once; a failure of the client call is logged and swallowed rather than
    /// propagated.
    /// </summary>
    private static void InvokeInvalidFormatError(int deviceId, ConnectorClient client, ILogger logger)
    {
        Task.Run(async () =>
        {
            try
            {
                await client.RegisterMismatchDeviceTypeAsync(new RegisterMismatchTypeRequest { DeviceId = deviceId });
            }
            catch (Exception e)
            {
                logger.Error(e, "Cannot register alert");
            }
        });
    }
}
