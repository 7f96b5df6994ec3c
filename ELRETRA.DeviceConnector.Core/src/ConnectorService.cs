/*
 * Runs a device connector driven by a 3-second timer. While the server status is not Connected, a
 * tick tries to register with the server, and each such attempt builds a new client, listener and
 * auto-reconnect service. Once connected, a tick posts a sync signal and applies the returned
 * model: TCP ports, log level, log uploads and time zones. When devices are allowed, it then
 * builds the full set of device connections for the listener, runs queued device actions, sends
 * config requests, LIS results and cancellations, and answers patient requests. Run must be called
 * before any tick happens, and Close stops both the timer and the listener.
 */
using System.Timers;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceConnector.Core.AutoReconnection;
using ELRETRA.DeviceConnector.Core.Logs;
using ELRETRA.DeviceConnector.Core.Utils;
using ELRETRA.DeviceCore.Common;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.TransportManagement;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;
using NodaTime;
using Serilog;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;

namespace ELRETRA.DeviceConnector.Core;

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

public class ConnectorService
{
    /// <summary>
    /// Compared with ApiException.StatusCode. Both ConnectToServer and RunPresentSignal treat this
    /// code as the server restoring from a backup and set the status to Disconnected, so a later
    /// tick tries to connect again.
    /// </summary>
    public const int BACKUP_IN_PROGRESS_CODE = 512;

    /// <summary>
    /// Fires every 3000 ms on a thread-pool thread and keeps repeating. The handler is async void,
    /// so a tick that takes longer than 3 s can overlap the next one. Only the connect path below
    /// is serialized by the semaphore.
    /// </summary>
    private readonly System.Timers.Timer _timer = new System.Timers.Timer(3000);
    /// <summary>
    /// Count of 1, taken with WaitAsync(0). A connect attempt made while another is running returns
    /// at once instead of queueing behind it.
    /// </summary>
    private readonly SemaphoreSlim _connectToServerSemaphore = new SemaphoreSlim(1);
    private readonly IInstrumentFactory _instrumentFactory;
    private readonly IAuthorizationKeyProvider _authorizationKeyProvider;
    private readonly TimezoneSource _timezoneSource;
    private readonly DeviceLogger _deviceLogger;
    /// <summary>
    /// Holds per-device actions from the sync model. It is emptied whenever a sync carries no
    /// actions.
    /// </summary>
    private readonly ActionQueue _actionQueue = new ActionQueue();
    private readonly string _version;
    /// <summary>
    /// Source of the server and device statuses that GetStatus exposes and that each tick branches
    /// on.
    /// </summary>
    private readonly ConnectorStatusManager _connectorStatusManager = new ConnectorStatusManager();
    /// <summary>
    /// Reset from the sync model's start port and range on every sync that reaches the settings
    /// step.
    /// </summary>
    private readonly TcpPortsConfig _tcpPortsConfig;
    private readonly LogsUploader _logsUploader;
    /// <summary>
    /// These three are replaced on every connect attempt that gets past the local-IP step. Code
    /// that holds an older instance keeps talking to the old client.
    /// </summary>
    private AutoReconnectionService _autoReconnectService;
    private ConnectorClient _connectorClient;
    private ConnectionListener _connectionListener;
    private ConnectorConfig _connectorConfig;
    private Connector _connector;
    private string _connectorName;
    /// <summary>
    /// Set before the listener's Start is awaited. It is cleared when the listener is stopped
    /// during a reconnect, or when Start throws.
    /// </summary>
    private bool _connectionListenerStarted;
    /// <summary>
    /// One-shot flag, so the mock orders file is sent at most once for the life of this instance.
    /// </summary>
    private bool _ordersSent;
    /// <summary>
    /// Makes a repeated Run, or a Close on a service that is not running, do nothing.
    /// </summary>
    private bool _serviceIsRunning;

    public ConnectorService(
        IAuthorizationKeyProvider authorizationKeyProvider,
        IInstrumentFactory instrumentFactory,
        TimezoneSource timezoneSource,
        DeviceLogger logger,
        IConnectorVersion version,
        LogsUploader logsUploader,
        TcpPortsConfig tcpPortConfig = null)
    {
        _authorizationKeyProvider = authorizationKeyProvider;
        _instrumentFactory = instrumentFactory;
        _timezoneSource = timezoneSource;
        _deviceLogger = logger;
        _version = version.Version;
        _logsUploader = logsUploader;
        // A null port config falls back to a default instance, which later syncs overwrite through
        // SetTcpPorts.
        _tcpPortsConfig = tcpPortConfig ?? new TcpPortsConfig();
    }

    public ConnectorStatus GetStatus()
    {
        return _connectorStatusManager.CurrentStatus;
    }

    /// <summary>
    /// A second call while running is ignored, so a new config or connector only takes effect after
    /// Close. The first connect attempt happens on the first tick, 3 s after Start, not
    /// immediately.
    /// </summary>
    public void Run(ConnectorConfig connectorConfig, Connector connector)
    {
        if (_serviceIsRunning)
        {
            return;
        }

        _connectorConfig = connectorConfig;
        _connector = connector;
        _timer.Elapsed += SyncTimerTimeElapsed;
        _timer.Start();
        _serviceIsRunning = true;
    }

    /// <summary>
    /// Sets the status to Disconnected first, so a tick that is already in flight takes the connect
    /// path rather than syncing. It then blocks on the listener's Stop. The started flag is left
    /// unchanged, so after a later Run, ConnectToServer stops the old listener again before
    /// replacing it.
    /// </summary>
    public void Close()
    {
        if (!_serviceIsRunning)
        {
            return;
        }

        _connectorStatusManager.Disconnect();
        _timer.Stop();
        _timer.Elapsed -= SyncTimerTimeElapsed;
        _connectionListener?.Stop().AsTask().GetAwaiter().GetResult();
        _serviceIsRunning = false;
    }

    public void AllowConnections()
    {
        _connectorStatusManager.AllowConnections();
    }

    /// <summary>
    /// Besides changing the status, this hands the listener an empty connection set right away.
    /// Later ticks stop before UpdateState while devices are not Allowed, so the empty set stays in
    /// place until AllowConnections.
    /// </summary>
    public void BlockConnections()
    {
        _connectorStatusManager.BlockConnections();
        _connectionListener?.UpdateState(Enumerable.Empty<ConfigurationConnection>().ToList());
    }

    /// <summary>
    /// Registers this connector with the server. It builds a new client from the local IP, replaces
    /// the listener and the auto-reconnect service, and then calls ConnectConnectorAsync. Every
    /// failure path ends with the status Disconnected, Outdated or Unauthorized, and the tick
    /// handler calls this again while the status is not Connected.
    /// </summary>
    private async Task ConnectToServer()
    {
        // A zero timeout means an attempt that overlaps another returns without doing anything.
        bool lockTaken = await _connectToServerSemaphore.WaitAsync(0);
        if (!lockTaken)
        {
            return;
        }

        IPAddress localIp;
        try
        {
            // The local address is found by routing UDP toward the Web API URL. It is needed to
            // build the client below.
            localIp = NetworkUtils.GetLocalIpFromUdp(_connectorConfig.WebAPIUrl);
            if (localIp == null)
            {
                Log.Error("Cannot determine local IP address of the connector");
                // The try/finally below starts after this point. Every earlier return must
                // release the semaphore itself, or all later connect attempts would be skipped.
                _connectToServerSemaphore.Release();
                return;
            }
        }
        catch (SocketException e)
        {
            Log.Error(e,
                "Cannot establish connection with TELROZO Link server on url {WebApiUrl}",
                _connectorConfig.WebAPIUrl);
            _connectToServerSemaphore.Release();
            return;
        }

        try
        {
            // A fresh name is generated on each attempt and is later used as UniqueName in every
            // sync request.
            _connectorName = _connector.GenerateName();

            _connectorClient = ConnectorClientBuilder.Build(localIp, _connector, _connectorConfig, _authorizationKeyProvider);

            // The old listener is stopped before it is replaced, so it is not left running beside
            // the new one.
            if (_connectionListener != null && _connectionListenerStarted)
            {
                await _connectionListener.Stop();
                _connectionListenerStarted = false;
            }

            // The new listener is created here but not started. RunListener starts it on the first
            // connected tick.
            _connectionListener = new ConnectionListener(_connectorName, new ConnectionManagement(_connectorClient, _deviceLogger, _instrumentFactory), _deviceLogger);
            // The old service's retry loops are stopped, or they would keep reopening devices
            // with the old client.
            _autoReconnectService?.UpdateAutoReconnectList(new List<SyncConnectedDevice>());
            _autoReconnectService = new AutoReconnectionService(_instrumentFactory, _connectorClient, _deviceLogger);

            // The connector registers with its name and version. The response decides between the
            // Connected, Outdated and Unauthorized outcomes.
            ConnectConnectorResponse connectResponse = await _connectorClient.ConnectConnectorAsync(new ConnectorConnectRequest
            {
                UniqueName = _connectorName,
                Version = _version
            });

            // The instance id is stored before the authorization check, so it is recorded even
            // when the connector is rejected.
            _connectorStatusManager.UpdateServerInstanceId(connectResponse.InstanceId);

            // A non-empty SystemVersion marks a version mismatch and leads to Outdate. Otherwise a
            // rejection means the connector is not verified and leads to Unauthorize. Neither
            // branch calls Connect.
            if (!connectResponse.IsAuthorized)
            {
                if (!string.IsNullOrEmpty(connectResponse.SystemVersion))
                {
                    _connectorStatusManager.Outdate();
                    Log.Error("Device Connector has different version than required! System version: " + connectResponse.SystemVersion);
                    return;
                }

                _connectorStatusManager.Unauthorize();
                Log.Error("Device Connector is not verified! Please, ask an TELROZO Link administrator for verification");
                return;
            }

            Log.Information("Connector: {name} Connected to server", _connectorName);
            // Only this line moves the status to Connected, which sends later ticks down the sync
            // path.
            _connectorStatusManager.Connect();

        }
        catch (ApiException e) when (e.StatusCode == 407)
        {
            Log.Error("Proxy authentication required!");
            _connectorStatusManager.Disconnect();
        }
        catch (ApiException e) when (e.StatusCode == BACKUP_IN_PROGRESS_CODE)
        {
            Log.Error("The system cannot be used because it is in the process of being restored from a backup. Wait until the process ends");
            _connectorStatusManager.Disconnect();
        }
        catch (Exception e)
        {
            Log.Error(e, "Cannot connect to server");
            _connectorStatusManager.Disconnect();
        }
        finally
        {
            // Released on every path after the try began, including the early returns for Outdated
            // and Unauthorized.
            _connectToServerSemaphore.Release();
        }
    }

    /// <summary>
    /// The flag is set before Start is awaited, so a tick that overlaps a slow Start does not start
    /// the listener a second time. If Start throws, the caller clears the flag so a later tick
    /// retries.
    /// </summary>
    private async Task RunListener()
    {
        if (_connectionListenerStarted)
        {
            return;
        }

        _connectionListenerStarted = true;
        await _connectionListener.Start();
    }

    /// <summary>
    /// Each tick either tries to connect or runs one sync cycle, never both. An exception inside
    /// the try is logged, not rethrown, because this handler is async void. The
    /// PlatformNotSupportedException case, direct or as the inner exception, gets its own message.
    /// </summary>
    public async void SyncTimerTimeElapsed(object sender, ElapsedEventArgs e)
    {
        if (_connectorStatusManager.CurrentStatus.ServerStatus != ConnectorServerStatus.Connected)
        {
            await ConnectToServer();
            return;
        }

        if (!_connectionListenerStarted)
        {
            // On the first connected tick, a sync is posted only to load time zones before the
            // listener starts. The tick then falls through to the full sync below, so it posts the
            // sync signal twice.
            SyncConnectorModel syncData = await RunPresentSignal();

            if (syncData == null)
            {
                return;
            }

            _timezoneSource.UpdateZones(syncData.Zones);

            try
            {
                await RunListener();
            }
            catch (Exception exception)
            {
                _deviceLogger.Error(exception, "Restarting listener process due to unhandled exception");
                // Clearing the flag makes the next tick repeat the first-sync and start steps.
                _connectionListenerStarted = false;
            }

        }

        try
        {
            // Exception handling in RunPresentSignal, added nullCheck for data
            SyncConnectorModel syncData = await RunPresentSignal();

            if (syncData == null)
            {
                return;
            }

            // These settings and the log uploads are applied on every successful sync, even while
            // device connections are blocked.
            _tcpPortsConfig.SetTcpPorts(syncData.TcpStartPort, syncData.TcpPortRange, _deviceLogger);
            _deviceLogger.SetLogLevel(syncData.LogLevel);
            _logsUploader.UploadLogs(_connectorClient, syncData.LogsRequests);

            _timezoneSource.UpdateZones(syncData.Zones);

            // When devices are not Allowed, the tick stops here and the listener keeps the set it
            // was last given.
            if (_connectorStatusManager.CurrentStatus.DevicesStatus != ConnectorDevicesStatus.Allowed)
            {
                return;
            }

            // Select is deferred, so CreateConnection runs each time connectedNow is enumerated.
            // Any below calls it up to the first HL7 match, and Union calls it again for every
            // item.
            IEnumerable<ConfigurationConnection> connectedNow = syncData.ConnectedDevices
                .Select(x => _instrumentFactory.CreateConnection(x, _connectorClient, _deviceLogger));

            // True when any directly connected device's protocol name contains "HL7". This gates
            // the mock orders send in ProcessLisActions.
            bool lisConnected = connectedNow.Any(x => x.Protocol.Name.Contains("HL7"));

            // Quick-search entries are turned into SyncConnectedDevice with only the unique name,
            // device id and transport copied, so they build connections the same way as connected
            // devices.
            IEnumerable<ConfigurationConnection> quickSearchedAndAutoConnectedDevices = syncData.QuickSearchDevices
                .Select(x => _instrumentFactory.CreateConnection(new SyncConnectedDevice
                {
                    ConnectionUniqueName = x.ConnectionUniqueName,
                    DeviceId = x.DeviceId,
                    Transport = x.Transport
                }, _connectorClient, _deviceLogger));

            // Union drops duplicates by ConfigurationConnection's equality, so a device that is
            // both connected and quick-searched is listed once.
            var alreadyConnectedOrQuickSearched = connectedNow
                .Union(quickSearchedAndAutoConnectedDevices)
                .ToList();

            // Order matters here: the direct set is passed to RemoveFromConnected before the
            // auto-reconnect list is replaced, and GetConnected is read only after both calls.
            _autoReconnectService.RemoveFromConnected(alreadyConnectedOrQuickSearched);
            _autoReconnectService.UpdateAutoReconnectList(syncData.AutoReconnectDevices.ToList());

            var autoReconnectDevices = _autoReconnectService.GetConnected();

            // At most one search device is expanded per tick. GetSearchDevices reads only the
            // first entry.
            ConfigurationConnection[] searchedDevices = GetSearchDevices(syncData.SearchDevices);

            List<ConfigurationConnection> combinedDevices = alreadyConnectedOrQuickSearched
                .Union(autoReconnectDevices)
                .Union(searchedDevices)
                .ToList();

            _connectorStatusManager.Update(syncData.Searching, syncData.Connected, syncData.Disconnected);

            // The listener gets the whole desired connection set on every tick, not a change list.
            _connectionListener.UpdateState(combinedDevices);

            // A null or empty Actions list clears the queue. Otherwise each action that
            // TryQueueAction accepts is run, and a non-null result is sent to that device over the
            // protocol of its device type.
            if (syncData.Actions?.Count > 0)
            {
                foreach (SyncDeviceAction action in syncData.Actions)
                {
                    if (_actionQueue.TryQueueAction(action.DeviceId, action.Action))
                    {
                        object message = await _actionQueue.RunAction(action.DeviceId, action.DeviceType);

                        if (message != null)
                        {
                            await _connectionListener.SendMessageToDevice(
                                new Solrilor.Soldatia.Core.Connection.Connection(
                                    action.DeviceId,
                                    action.DeviceType.GetProtocolName(),
                                    action.ConnectionAddress),
                                new ProtocolMessage(message));
                        }
                    }
                }
            }
            else
            {
                _actionQueue.ClearActions();
            }

            // Each config request sends a NewConfigRequest to its device over the DiaSpectEnhanced
            // protocol, identified by the request's device id and connection name.
            if (syncData.DiaspectConfigRequests != null && syncData.DiaspectConfigRequests.Count != 0)
            {
                foreach (SyncConfigRequest configRequest in syncData.DiaspectConfigRequests)
                {
                    await _connectionListener.SendMessageToDevice(
                        new Solrilor.Soldatia.Core.Connection.Connection(
                            configRequest.DeviceId,
                            DeviceType.DiaSpectEnhanced.GetProtocolName(),
                            configRequest.ConnectionUniqueName),
                        new ProtocolMessage(new NewConfigRequest()));
                }
            }

            await ProcessLisActions(syncData, lisConnected);

            // When HIS patients are requested, the request goes to the HIS device, followed by the
            // contents of the mock file if it exists.
            if (syncData.HisSettings?.PatientsRequested ?? false)
            {
                await _connectionListener.SendMessageToDevice(
                    new Solrilor.Soldatia.Core.Connection.Connection(
                        syncData.HisSettings.Id,
                        DeviceType.His.GetProtocolName(),
                        syncData.HisSettings.UniqueConnection),
                    new ProtocolMessage(new PatientsRequested()));

                await ReceiveMockPatientsFromHL7("HIS_Patients.txt", syncData.HisSettings.Id, syncData.HisSettings.UniqueConnection);
            }
        }
        catch (Exception exception) when (exception is PlatformNotSupportedException ||
                                          exception.InnerException is PlatformNotSupportedException)
        {
            Log.Error("Bluetooth communication only for Windows 10");
        }
        catch (Exception exception)
        {
            Log.Error(exception, "Timer elapsed tick handler error");
        }
    }

    /// <summary>
    /// Posts one sync signal under the current connector name. It returns null on a null response
    /// or on any exception, and both catches set the status Disconnected so the next tick
    /// reconnects.
    /// </summary>
    private async Task<SyncConnectorModel> RunPresentSignal()
    {
        try
        {
            var model = new SyncConnectorRequest
            {
                UniqueName = _connectorName
            };
            SyncConnectorModel syncData = await _connectorClient.PostSyncSignalAsync(model);

            if (syncData == null)
            {
                Log.Error("Connection with server lost");
                return null;
            }

            return syncData;
        }
        catch (ApiException e) when (e.StatusCode == BACKUP_IN_PROGRESS_CODE)
        {
            Log.Error("The system cannot be used because it is in the process of being restored from a backup. Wait until the process ends");
            // During a backup restore, device work is wound down as well. The auto-reconnect list
            // is emptied, the listener stops waiting for a device, and the listener gets an empty
            // connection set.
            _autoReconnectService.UpdateAutoReconnectList(new List<SyncConnectedDevice>());
            _connectionListener.StopWaitingForDevice();
            _connectionListener.UpdateState(new List<ConfigurationConnection>());

            _connectorStatusManager.Disconnect();

            return null;
        }
        catch (Exception exception)
        {
            Log.Error(exception, "Connection with server lost");
            _connectorStatusManager.Disconnect();
            return null;
        }
    }

    /// <summary>
    /// Expands only the first search device into one connection per transport found by its search,
    /// all sharing the same device id, protocol, options and data checker. For example, three found
    /// transports give three connections. PlatformNotSupportedException yields an empty array; any
    /// other exception reaches the tick handler's catch.
    /// </summary>
    private ConfigurationConnection[] GetSearchDevices(ICollection<SyncSearchDevice> searchDevices)
    {
        if (searchDevices == null || searchDevices.Count == 0)
        {
            return Array.Empty<ConfigurationConnection>();
        }

        SyncSearchDevice syncDevice = searchDevices.FirstOrDefault();

        if (syncDevice == null)
        {
            return Array.Empty<ConfigurationConnection>();
        }

        try
        {
            SearchedDevice search = _instrumentFactory.CreateSearch(syncDevice, _connectorClient, _deviceLogger);

            return search.TransportSearch.SearchedList
                .Select(transport => new ConfigurationConnection(search.DeviceId,
                    transport, search.Protocol, search.Options, search.DataChecker))
                .ToArray();
        }
        catch (Exception exception) when (exception is PlatformNotSupportedException ||
                                          exception.InnerException is PlatformNotSupportedException)
        {
            Log.Debug(exception.Message);

            return Array.Empty<ConfigurationConnection>();
        }
    }

    /// <summary>
    /// Does nothing unless LisSettings is present. It then sends, in order: patient results, QC
    /// results, the patient request and order cancellations. Each message goes to the LIS device
    /// over the LIS protocol.
    /// </summary>
    private async Task ProcessLisActions(SyncConnectorModel syncData, bool lisConnected)
    {
        if (syncData.LisSettings != null)
        {
            // Started without being awaited, so its delays do not hold up the tick, and its
            // exceptions never reach the tick's catch.
            _ = Task.Run(async () =>
            {
                await ReceiveMockOrdersFromHl7(syncData.LisSettings.Id, syncData.LisSettings.UniqueConnection, lisConnected);
            });

            if (syncData.LisPatientsResultsToSend?.Count > 0)
            {
                // Result timestamps are converted to local time in the LIS device's zone, or in
                // the default zone when none is set for it.
                DateTimeZone timeZone = _timezoneSource.GetZoneOrDefault(syncData.LisSettings.Id);

                // Results are grouped into one PID block per Pid, and within it into one OBR per
                // (TestName, LotNumber). For example, P1 with two Glucose/L1 results and one
                // HbA1c/L2 result gives PID set id 1 with OBR 1 (two OBX) and OBR 2 (one OBX). A
                // following P2 gets PID set id 2, and its OBR numbering starts again at 1.
                List<IGrouping<string, LisTestResult>> testGroups = syncData.LisPatientsResultsToSend
                    .GroupBy(r => r.Pid)
                    .ToList();

                var requests = new List<PatientObservationRequestOru>(testGroups.Count);
                int pid = 1;

                foreach (IGrouping<string, LisTestResult> testGroup in testGroups)
                {
                    // Patient data comes from the first result of the group only. Differing values
                    // in later results with the same Pid are not used.
                    LisTestResult patientInfo = testGroup.First();

                    PatientIdentification patientId = new PatientIdentification(
                            new ExtendedCompositeIdWithCheckDigit(patientInfo.Pid, String.Empty),
                            new ExtendedPersonName(new FamilyName(patientInfo.PatientLastName))
                            {
                                GivenName = patientInfo.PatientFirstName,
                                SecondAndFurtherGivenNamesOrInitialsThereof = patientInfo.PatientMiddleName
                            })
                    {
                        // The PID set id is the patient's position in this batch, while PatientId
                        // carries the Pid itself.
                        PID = pid.ToString(),
                        PatientId = patientInfo.Pid,
                        AdministrativeSex = new CodedWithExceptions
                        {
                            Identifier = patientInfo.PatientSex
                        },
                        BirthDate = patientInfo.PatientBirthDate is not null
                            ? new DTM(
                                patientInfo.PatientBirthDate.Value.Year,
                                patientInfo.PatientBirthDate.Value.Month,
                                patientInfo.PatientBirthDate.Value.Day)
                            : null,
                    };

                    List<IGrouping<(string TestName, string LotNumber), LisTestResult>> testResults = testGroup
                        .GroupBy(r => (r.TestName, r.LotNumber))
                        .ToList();

                    var observationResultOrus = new List<PatientObservationResultOru>(testResults.Count);
                    int setId = 1;

                    foreach (IGrouping<(string TestName, string LotNumber), LisTestResult> testGroupByTestNameAndLotNumber in testResults)
                    {
                        LisTestResult testResultInfo = testGroupByTestNameAndLotNumber.First();

                        observationResultOrus.Add(new PatientObservationResultOru(new ObservationRequest
                        (new CodedWithExceptions
                        {
                            Identifier = testResultInfo.TestName
                        })
                        {
                            // The placer order number and the specimen source come from the first
                            // result of the test and lot group.
                            SetId = setId.ToString(),
                            PlacerOrderNumber = new EntityIdentifier
                            {
                                Identifier = testResultInfo.OrderLisId
                            },
                            SpecimenSource = testResultInfo.LotNumber
                        })
                        {
                            // Each result becomes one OBX numbered 1, 2, … within its OBR, with a
                            // numeric value type and status F passed to the constructor.
                            ObservationResults = testGroupByTestNameAndLotNumber.Select((r, i) => new ObservationResult(new CodedWithExceptions { Identifier = r.TestName }, "F")
                            {
                                SetId = (i + 1).ToString(),
                                ValueType = "NM",
                                ObservationValue = r.Value,
                                DateTimeOfTheObservation = new DTM(r.ResultDate.InZone(timeZone).LocalDateTime),
                                Units = new CodedWithExceptions { Identifier = r.Unit.GetMapValue() },
                                InterpretationCodes = new CodedWithExceptions { Identifier = r.InstrumentFlag }
                            }).ToList(),
                            Specimens = testGroupByTestNameAndLotNumber.Select((r, i) => new Specimen(
                                    new CodedWithExceptions
                                    {
                                        // required in hl7 2.4 but was not required in hl7 2.5.1
                                        // need to work only with v2.4, when create qc test we choose the d5 specimen type.
                                        // probably we need to add hl7 configuration for target lis (v2.4 or v2.5.1)
                                        Identifier = r.SpecimenType is not null && r.SpecimenType == SpecimenType.WholeBlood
                                            ? "WB"
                                            : (r.SpecimenType == SpecimenType.Plasma
                                                ? "PLAS"
                                                : "UDENT") // other, specimenType must be not empty with hl7 v-2.4
                                    })
                            {
                                // Each result also gets one specimen with the same 1-based set id,
                                // carrying the lot number. A null SpecimenType, like any type
                                // other than whole blood or plasma, maps to UDENT.
                                SetId = (i + 1).ToString(),
                                SpecimenIdentifier = new EntityIdentifierPair
                                {
                                    PlacerAssignedIdentifier = new EntityIdentifier
                                    {
                                        Identifier = r.LotNumber
                                    }
                                },
                            })
                            .ToList()
                        });

                        setId += 1;
                    }

                    requests.Add(new PatientObservationRequestOru(observationResultOrus)
                    {
                        PatientIdentification = patientId,
                    });

                    pid += 1;
                }

                // The server is told these tests were sent only through the callback handed to
                // ResultsLoaded, not at this point.
                var sentTestsIds = syncData.LisPatientsResultsToSend.Select(r => r.TestId).ToList();

                await _connectionListener.SendMessageToDevice(
                    new Solrilor.Soldatia.Core.Connection.Connection(
                        syncData.LisSettings.Id,
                        DeviceType.Lis.GetProtocolName(),
                        syncData.LisSettings.UniqueConnection),
                    new ProtocolMessage(new ResultsLoaded(
                        new UnsolicitedObservation(requests),
                        async () => await _connectorClient.UpdateSentToLisTestsStatusAsync(sentTestsIds))));
            }

            // QC results go out as one observation under a fixed "QC TELROZO Link" patient,
            // grouped into OBRs by (TestName, LotNumber). Values are sent as ST text: a Value of
            // 5.2 with QcValue "High" gives "5.2 High". Every specimen is coded QC3, and there is
            // no placer order number or interpretation code.
            if (syncData.LisQCResultsToSend?.Count > 0)
            {
                DateTimeZone timeZone = _timezoneSource.GetZoneOrDefault(syncData.LisSettings.Id);

                List<IGrouping<(string TestName, string LotNumber), LisQCTestResult>> testGroups = syncData.LisQCResultsToSend
                    .GroupBy(r => (r.TestName, r.LotNumber))
                    .ToList();

                var patientObservationResultOrus = new List<PatientObservationResultOru>(testGroups.Count);
                int setId = 1;

                foreach (IGrouping<(string TestName, string LotNumber), LisQCTestResult> testGroup in testGroups)
                {
                    LisQCTestResult firstQcResult = testGroup.First();

                    patientObservationResultOrus.Add(new PatientObservationResultOru(new ObservationRequest
                    (new CodedWithExceptions
                    {
                        Identifier = firstQcResult.TestName
                    })
                    {
                        SetId = setId.ToString(),
                        SpecimenSource = firstQcResult.LotNumber
                    })
                    {
                        ObservationResults = testGroup.Select((r, i) => new ObservationResult(new CodedWithExceptions { Identifier = r.TestName }, "F")
                        {
                            SetId = (i + 1).ToString(),
                            ValueType = "ST",
                            ObservationValue = $"{r.Value} {r.QcValue}",
                            DateTimeOfTheObservation = new DTM(r.ResultDate.InZone(timeZone).LocalDateTime),
                            Units = new CodedWithExceptions { Identifier = r.Unit.GetMapValue() },
                        }).ToList(),
                        Specimens = testGroup.Select((r, i) => new Specimen(
                            new CodedWithExceptions { Identifier = "QC3" })
                        {
                            SetId = (i + 1).ToString(),
                            SpecimenIdentifier = new EntityIdentifierPair
                            {
                                PlacerAssignedIdentifier = new EntityIdentifier
                                {
                                    Identifier = r.LotNumber
                                }
                            }
                        }).ToList()
                    });

                    setId += 1;
                }

                var sentTestsIds = syncData.LisQCResultsToSend.Select(r => r.TestId).ToList();

                await _connectionListener.SendMessageToDevice(
                    new Solrilor.Soldatia.Core.Connection.Connection(
                        syncData.LisSettings.Id,
                        DeviceType.Lis.GetProtocolName(),
                        syncData.LisSettings.UniqueConnection),
                    new ProtocolMessage(new ResultsLoaded(
                        new UnsolicitedObservation(
                        new List<PatientObservationRequestOru>
                        {
                            new PatientObservationRequestOru(patientObservationResultOrus)
                            {
                                PatientIdentification = new PatientIdentification
                                (
                                new ExtendedCompositeIdWithCheckDigit("QC TELROZO Link", String.Empty),
                                new ExtendedPersonName(new FamilyName(String.Empty))),
                            }
                        }),
                        async () => await _connectorClient.UpdateSentToLisQCTestsStatusAsync(sentTestsIds))));
            }

            // Patient requests go to the LIS device, followed by the contents of the mock file if
            // it exists.
            if (syncData.LisSettings.PatientsRequested)
            {
                await _connectionListener.SendMessageToDevice(
                    new Solrilor.Soldatia.Core.Connection.Connection(
                        syncData.LisSettings.Id,
                        DeviceType.Lis.GetProtocolName(),
                        syncData.LisSettings.UniqueConnection),
                    new ProtocolMessage(new PatientsRequested()));

                await ReceiveMockPatientsFromHL7("LIS_Patients.txt", syncData.LisSettings.Id, syncData.LisSettings.UniqueConnection);
            }

            // Cancellations are sent in three passes by message type. Entries of any other type
            // are not sent. Each message uses order control OC and the order's comment, and its
            // callback reports only that one order id to SaveCancelledOrdersAsync.
            if (syncData.OrdersToCancel?.Any() ?? false)
            {
                foreach (LisCancelledOrder ormOrder in syncData.OrdersToCancel.Where(x => x.MessageType == OrderMessageType.ORM))
                {
                    GeneralOrderOrder generalOrder = new GeneralOrderOrder(
                        new CommonOrder("OC")
                        {
                            PlacerOrderNumber = new EntityIdentifier
                            {
                                Identifier = ormOrder.OrderLisId
                            }
                        }, null);

                    var generalOrderMessage = new GeneralOrder(
                        null,
                        null,
                        null,
                        new List<NotesAndComments>
                        {
                             new NotesAndComments
                             {
                                Comment = ormOrder.Comment
                             }
                        },
                         new List<GeneralOrderOrder> { generalOrder });

                    await _connectionListener.SendMessageToDevice(
                                new Solrilor.Soldatia.Core.Connection.Connection(
                                    syncData.LisSettings.Id,
                                    DeviceType.Lis.GetProtocolName(),
                                    syncData.LisSettings.UniqueConnection),
                                new ProtocolMessage(new GeneralOrderMessageLoaded(
                                        generalOrderMessage,
                                        async () => await _connectorClient.SaveCancelledOrdersAsync(new List<string> { ormOrder.OrderLisId }))));

                }

                foreach (LisCancelledOrder omgOrder in syncData.OrdersToCancel.Where(x => x.MessageType == OrderMessageType.OMG))
                {
                    // OMG produces one cancelled order per requested test, all sharing the same
                    // placer order number.
                    List<GeneralClinicalOrderOrder> orders = omgOrder.RequestedTests.Select(lisResult =>
                        new GeneralClinicalOrderOrder(
                            new CommonOrder("OC")
                            {
                                PlacerOrderNumber = new EntityIdentifier
                                {
                                    Identifier = omgOrder.OrderLisId
                                }
                            },
                            new ObservationRequest(new CodedWithExceptions { Identifier = lisResult }))).ToList();

                    GeneralClinicalOrder generalClinicalOrder = new GeneralClinicalOrder(orders)
                    {
                        NotesAndComments = new List<NotesAndComments>
                        {
                             new NotesAndComments
                             {
                                Comment = omgOrder.Comment
                             }
                        }
                    };

                    await _connectionListener.SendMessageToDevice(
                                new Solrilor.Soldatia.Core.Connection.Connection(
                                    syncData.LisSettings.Id,
                                    DeviceType.Lis.GetProtocolName(),
                                    syncData.LisSettings.UniqueConnection),
                                new ProtocolMessage(new GeneralClinicalOrderMessageLoaded(
                                        generalClinicalOrder,
                                        async () => await _connectorClient.SaveCancelledOrdersAsync(new List<string> { omgOrder.OrderLisId }))));
                }

                foreach (LisCancelledOrder omlOrder in syncData.OrdersToCancel.Where(x => x.MessageType == OrderMessageType.OML))
                {
                    // OML cancels with a single order and no observation request.
                    OrderOml oml = new OrderOml(
                        new CommonOrder("OC")
                        {
                            PlacerOrderNumber = new EntityIdentifier
                            {
                                Identifier = omlOrder.OrderLisId
                            }
                        });

                    LaboratoryOrderMessage omlMessage = new LaboratoryOrderMessage(new List<OrderOml>() { oml })
                    {
                        NotesAndComments = new List<NotesAndComments>
                        {
                             new NotesAndComments
                             {
                                Comment = omlOrder.Comment
                             }
                        }
                    };

                    await _connectionListener.SendMessageToDevice(
                                new Solrilor.Soldatia.Core.Connection.Connection(
                                    syncData.LisSettings.Id,
                                    DeviceType.Lis.GetProtocolName(),
                                    syncData.LisSettings.UniqueConnection),
                                new ProtocolMessage(new LaboratoryOrderMessageLoaded(
                                        omlMessage,
                                        async () => await _connectorClient.SaveCancelledOrdersAsync(new List<string> { omlOrder.OrderLisId }))));
                }
            }
        }
    }

    /// <summary>
    /// Does nothing when the file is missing from the application's base directory. Otherwise it
    /// waits 1.5 s and sends the file's raw bytes to the device as an HL7 message.
    /// </summary>
    private async Task ReceiveMockPatientsFromHL7(string messageFilename, int deviceId, string uniqueConnection)
    {
        string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, messageFilename);
        if (File.Exists(filePath))
        {
            await Task.Delay(1500);

            ProtocolMessage message = new ProtocolMessage(await File.ReadAllBytesAsync(filePath));
            if (message != null)
                await _connectionListener.SendMessageToDevice(
                        new Solrilor.Soldatia.Core.Connection.Connection(
                            deviceId,
                            "HL7",
                            uniqueConnection),
                        message);
        }
    }

    /// <summary>
    /// Requires the file in the base directory, no earlier send and a connected HL7 device. The
    /// flag is set before the 5 s and 1.5 s waits, so ticks that arrive during those 6.5 s skip the
    /// send.
    /// </summary>
    private async Task ReceiveMockOrdersFromHl7(int deviceId, string uniqueConnection, bool lisConnected)
    {
        if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HL7_orders_to_receive.txt")) &&
            !_ordersSent &&
            lisConnected)
        {
            _ordersSent = true;
            _deviceLogger.Debug($"Triggered receive orders event. Wait {5} seconds");
            await Task.Delay(5000);
            _deviceLogger.Debug($"Sending orders...");
            await Task.Delay(1500);

            ProtocolMessage message = new ProtocolMessage(await File.ReadAllBytesAsync(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HL7_orders_to_receive.txt")));
            if (message != null)
                await _connectionListener.SendMessageToDevice(
                        new Solrilor.Soldatia.Core.Connection.Connection(
                            deviceId,
                            "HL7",
                            uniqueConnection),
                        message);
        }
    }
}
