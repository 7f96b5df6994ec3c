/*
 * Plain property bags for the connector API with no logic or checks: ConnectorClient writes the
 * request types to JSON and reads replies into the others. Each property name, after camel-casing,
 * is its JSON key. JSON members that are absent leave properties at their defaults: null for
 * references, lists and nullable values. Unknown JSON members are ignored on reading, because the
 * settings keep Json.NET's default for them.
 */
using System.Collections.Generic;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Units;
using NodaTime;

namespace ELRETRA.DeviceConnector.Core.Client
{
    // Request and response bodies of the TELROZO Link connector API, with the members the connector
    // reads or writes. ConnectorClient writes them in camelCase with enums as strings and NodaTime
    // values in ISO form, like the DTOs in GeneratedClient.cs.

    public class ConnectorConnectRequest
    {
        /// <summary>
        /// Sent as "uniqueName" and "version"; a null is written as JSON null.
        /// </summary>
        public string UniqueName { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Not authorised with a non-empty SystemVersion means the connector version differs from the
    /// one the server requires; with an empty one the connector is not verified yet.
    /// </summary>
    public class ConnectConnectorResponse
    {
        /// <summary>
        /// Stays null if the server leaves it out.
        /// </summary>
        public string InstanceId { get; set; }
        public bool IsAuthorized { get; set; }
        public string SystemVersion { get; set; }
    }

    public class SyncConnectorRequest
    {
        /// <summary>
        /// Uses the same key as the connect request.
        /// </summary>
        public string UniqueName { get; set; }
    }

    /// <summary>
    /// The whole wanted state of the connector, sent back on every sync.
    /// </summary>
    public class SyncConnectorModel
    {
        /// <summary>
        /// Each list is null when the server omits it, so readers cannot count on empty
        /// collections; ConnectedDevices and AutoReconnectDevices share the item type
        /// SyncConnectedDevice.
        /// </summary>
        public ICollection<SyncConnectedDevice> ConnectedDevices { get; set; }
        public ICollection<SyncQuickSearchDevice> QuickSearchDevices { get; set; }
        public ICollection<SyncConnectedDevice> AutoReconnectDevices { get; set; }
        public ICollection<SyncSearchDevice> SearchDevices { get; set; }
        public ICollection<SyncConnectorDevice> Searching { get; set; }
        public ICollection<SyncConnectorDevice> Connected { get; set; }
        public ICollection<SyncConnectorDevice> Disconnected { get; set; }
        /// <summary>
        /// Device id (as text) to IANA time zone name.
        /// </summary>
        public Dictionary<string, string> Zones { get; set; }
        /// <summary>
        /// Plain integers as the server sends them; nothing in these types relates or bounds the
        /// two.
        /// </summary>
        public int TcpStartPort { get; set; }
        public int TcpPortRange { get; set; }
        /// <summary>
        /// Read by enum member name, like every enum in these bodies.
        /// </summary>
        public ConnectorLogLevel LogLevel { get; set; }
        public ICollection<ConnectorLogsRequest> LogsRequests { get; set; }
        public ICollection<SyncDeviceAction> Actions { get; set; }
        /// <summary>
        /// Each item names a device id and a connection name.
        /// </summary>
        public ICollection<SyncConfigRequest> DiaspectConfigRequests { get; set; }
        /// <summary>
        /// HIS and LIS settings share one type, and either one is null if omitted.
        /// </summary>
        public SyncHl7Settings HisSettings { get; set; }
        public SyncHl7Settings LisSettings { get; set; }
        public ICollection<LisTestResult> LisPatientsResultsToSend { get; set; }
        public ICollection<LisQCTestResult> LisQCResultsToSend { get; set; }
        public ICollection<LisCancelledOrder> OrdersToCancel { get; set; }
    }

    /// <summary>
    /// DeviceId is the same kind of id that ConnectorClient places in its devices/{deviceId}
    /// routes.
    /// </summary>
    public class SyncConnectedDevice
    {
        public int DeviceId { get; set; }
        public string ConnectionUniqueName { get; set; }
        public TransportDefinition Transport { get; set; }
    }

    /// <summary>
    /// Has the same members as SyncConnectedDevice but is a separate type.
    /// </summary>
    public class SyncQuickSearchDevice
    {
        public int DeviceId { get; set; }
        public string ConnectionUniqueName { get; set; }
        public TransportDefinition Transport { get; set; }
    }

    /// <summary>
    /// Unlike the two types above, it carries no connection name.
    /// </summary>
    public class SyncSearchDevice
    {
        public int DeviceId { get; set; }
        public TransportDefinition Transport { get; set; }
    }

    /// <summary>
    /// A device as the server last saw it reported by the connector (searching, connected or
    /// disconnected).
    /// </summary>
    public class SyncConnectorDevice
    {
        /// <summary>
        /// Only the name is mapped; any other members in the server's JSON are skipped when it is
        /// read.
        /// </summary>
        public string DeviceName { get; set; }
    }

    /// <summary>
    /// Action is the full name of a command definition delegate, e.g.
    /// "...PoctCommandDefinitions+LoadLock".
    /// </summary>
    public class SyncDeviceAction
    {
        public int DeviceId { get; set; }
        /// <summary>
        /// Goes over the wire as the enum member name.
        /// </summary>
        public DeviceType DeviceType { get; set; }
        public string Action { get; set; }
        public string ConnectionAddress { get; set; }
    }

    public class SyncConfigRequest
    {
        public int DeviceId { get; set; }
        public string ConnectionUniqueName { get; set; }
    }

    public class SyncHl7Settings
    {
        public int Id { get; set; }
        public string UniqueConnection { get; set; }
        public bool PatientsRequested { get; set; }
    }

    public class ConnectorLogsRequest
    {
        public int UserId { get; set; }
        public string ConnectorName { get; set; }
        /// <summary>
        /// DateFrom is a NodaTime struct and always holds a value, while DateTo is nullable and can
        /// be null.
        /// </summary>
        public LocalDate DateFrom { get; set; }
        public LocalDate? DateTo { get; set; }
    }

    /// <summary>
    /// Connected, disconnected and searching devices are reported together in one post to
    /// "connections".
    /// </summary>
    public class ConnectionsStatusRequest
    {
        public string ConnectorName { get; set; }
        public ICollection<DeviceConnectionRequest> ConnectedDevices { get; set; }
        public ICollection<DeviceConnectionRequest> DisconnectedDevices { get; set; }
        public ICollection<DeviceConnectionRequest> Searching { get; set; }
    }

    public class RegisterMismatchTypeRequest
    {
        /// <summary>
        /// Posted alone to devices/mismatch-type, so the id travels in the body and not in the
        /// route.
        /// </summary>
        public int DeviceId { get; set; }
    }

    public class DeviceInfoRequest
    {
        public string SerialNumber { get; set; }
        public string ConnectorName { get; set; }
        public string UniqueDeviceIdentifier { get; set; }
    }

    /// <summary>
    /// One QC result; as in TestValue, a sender fills only the value of its own device.
    /// </summary>
    public class QCTestValueRequest
    {
        /// <summary>
        /// OffsetDateTime keeps the UTC offset together with the local time, so the time is sent
        /// with its offset.
        /// </summary>
        public OffsetDateTime CompleteTestDate { get; set; }
        public string LotNumber { get; set; }
        public string LotLevel { get; set; }
        public string OperatorLis { get; set; }
        public string Comment { get; set; }
        public string Position { get; set; }
        public string LaboratoryId { get; set; }
        public SpecimenType? SpecimenType { get; set; }
        /// <summary>
        /// Device values: those left unset are written as JSON nulls, because the settings keep
        /// Json.NET's default of including nulls.
        /// </summary>
        public HemoControlValue HemoControl { get; set; }
        public QuoTestValue Quotest { get; set; }
        public DiaspectValue DiaspectEnhanced { get; set; }
        public MicroInrValue MicroInr { get; set; }
        public BiosenCLineValue BiosenCLine { get; set; }
        public MiraVoValue MiraVo { get; set; }
        public TelrozoResponseValue TelrozoResponseValue { get; set; }
        public TelrivelValue TelrivelValue { get; set; }
        public PoctH100iValue PoctH100iValue { get; set; }
        public XpreciaPrimeValue XpreciaPrimeValue { get; set; }
    }

    public class QCValueAddResult
    {
        /// <summary>
        /// The status is read by enum member name.
        /// </summary>
        public QCValueAddStatus Status { get; set; }
    }

    public class PoctH100iValue
    {
        /// <summary>
        /// Each analyte is its own result object; a missing one stays null.
        /// </summary>
        public PoctH100iValueResult Wbc { get; set; }
        public PoctH100iValueResult Rbc { get; set; }
        public PoctH100iValueResult Hgb { get; set; }
        public PoctH100iValueResult Hct { get; set; }
        public PoctH100iValueResult Mcv { get; set; }
        public PoctH100iValueResult Mch { get; set; }
        public PoctH100iValueResult Mchc { get; set; }
        public PoctH100iValueResult Plt { get; set; }
        /// <summary>
        /// Camel-casing stops at the first lowercase letter or underscore, so "LyM_Percent" goes
        /// out as "lyM_Percent", "RdW_SD" as "rdW_SD" and "P_LCR" as "p_LCR".
        /// </summary>
        public PoctH100iValueResult LyM_Percent { get; set; }
        public PoctH100iValueResult MxD_Percent { get; set; }
        public PoctH100iValueResult NeuT_Percent { get; set; }
        public PoctH100iValueResult Lym { get; set; }
        public PoctH100iValueResult Mxd { get; set; }
        public PoctH100iValueResult Neut { get; set; }
        public PoctH100iValueResult RdW_SD { get; set; }
        public PoctH100iValueResult RdW_CV { get; set; }
        public PoctH100iValueResult Pdw { get; set; }
        public PoctH100iValueResult Mpv { get; set; }
        public PoctH100iValueResult P_LCR { get; set; }
        public PoctH100iValueResult W_SMV { get; set; }
        public PoctH100iValueResult W_LMV { get; set; }
    }

    public class PoctH100iValueResult
    {
        /// <summary>
        /// Value and Unit are text as given, not parsed numbers.
        /// </summary>
        public string Value { get; set; }
        public string Unit { get; set; }
        public string AnalysisResultErrorFlag { get; set; }
        /// <summary>
        /// Null when absent, and written as JSON null.
        /// </summary>
        public int? DelutionRatio { get; set; }
    }

    public class XpreciaPrimeValue
    {
        public XpreciaPrimeValueResult Inr { get; set; }
        public XpreciaPrimeValueResult Pt { get; set; }
    }

    public class XpreciaPrimeValueResult
    {
        public string Value { get; set; }
        public string Unit { get; set; }
        public string Interpretation { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The limits are decimals and can be null, while Value stays text.
        /// </summary>
        public decimal? NormalLowLimit { get; set; }
        public decimal? NormalHighLimit { get; set; }
    }

    /// <summary>
    /// A test the server already holds for a device.
    /// </summary>
    public class ConnectorTest
    {
        public OffsetDateTime TestTime { get; set; }
        public string Position { get; set; }
        public SpecimenType? SpecimenType { get; set; }
        /// <summary>
        /// Null if the server omits it, like every list here.
        /// </summary>
        public ICollection<ConnectorTestResult> Results { get; set; }
    }

    public class ConnectorTestResult
    {
        /// <summary>
        /// The result kind travels by enum name, and the value stays text.
        /// </summary>
        public ResultType Type { get; set; }
        public string Value { get; set; }
    }

    public class DeviceAlert
    {
        /// <summary>
        /// Written by its enum member name.
        /// </summary>
        public AlertMessage Message { get; set; }
        public OffsetDateTime PopupTime { get; set; }
        /// <summary>
        /// The device's own text, for an alert that matches no known message.
        /// </summary>
        public string RawMessage { get; set; }
    }

    public class DeviceConfigurationResponse
    {
        /// <summary>
        /// Keys and values are both strings, and these types do no typed reading of them.
        /// </summary>
        public Dictionary<string, string> Configuration { get; set; }
    }

    public class DeviceComment
    {
        public string Comment { get; set; }
        public bool IsRemoved { get; set; }
    }

    public class DeviceCommentsResponse
    {
        /// <summary>
        /// NeedUpdate and NeedClearList come as separate flags next to the list; the operators and
        /// patients replies carry the same three members.
        /// </summary>
        public ICollection<DeviceComment> Comments { get; set; }
        public bool NeedUpdate { get; set; }
        public bool NeedClearList { get; set; }
    }

    public class DeviceOperator
    {
        /// <summary>
        /// The operator id is text, not a number.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// ExpireDate is not nullable, unlike BirthDate in DevicePatient.
        /// </summary>
        public LocalDate ExpireDate { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// Device-specific operator fields, such as "Privileges" or "Methods".
        /// </summary>
        public Dictionary<string, string> Extensions { get; set; }
    }

    public class DeviceOperatorsResponse
    {
        /// <summary>
        /// The reply carries its own DeviceType, read by enum name.
        /// </summary>
        public DeviceType DeviceType { get; set; }
        public ICollection<DeviceOperator> Operators { get; set; }
        public bool NeedUpdate { get; set; }
        public bool NeedClearList { get; set; }
    }

    public class DevicePatient
    {
        public string Pid { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Null when the birth date is unknown or omitted.
        /// </summary>
        public LocalDate? BirthDate { get; set; }
        public bool Deleted { get; set; }
    }

    public class DevicePatientsResponse
    {
        public DeviceType DeviceType { get; set; }
        public ICollection<DevicePatient> Patients { get; set; }
        public bool NeedUpdate { get; set; }
        public bool NeedClearList { get; set; }
    }

    public class QCMaterialForHC
    {
        public string LotNumber { get; set; }
        public string LevelCode { get; set; }
        /// <summary>
        /// The range limits are text, not numbers.
        /// </summary>
        public string MinRange { get; set; }
        public string MaxRange { get; set; }
        public LocalDate ExpirationDate { get; set; }
        public Unit Unit { get; set; }
    }

    /// <summary>
    /// A null list means the device needs no update.
    /// </summary>
    public class QCMaterialsForHCResponse
    {
        public ICollection<QCMaterialForHC> QcMaterials { get; set; }
        public bool NeedUpdate { get; set; }
    }

    public class TestMaterialForHC
    {
        public string Lot { get; set; }
        public LocalDate ExpirationDate { get; set; }
    }

    /// <summary>
    /// A null list means the device needs no update.
    /// </summary>
    public class TestMaterialsForHCResponse
    {
        public ICollection<TestMaterialForHC> TestMaterials { get; set; }
        public bool NeedUpdate { get; set; }
    }

    public class MaterialForQuo
    {
        public string LotNumber { get; set; }
        public bool IsRemoved { get; set; }
    }

    /// <summary>
    /// Unlike the HC replies, the Quo ones have NeedClearList and no NeedUpdate, and each lot
    /// carries its own IsRemoved flag.
    /// </summary>
    public class QCMaterialsForQuoResponse
    {
        public ICollection<MaterialForQuo> QcMaterials { get; set; }
        public bool NeedClearList { get; set; }
    }

    public class TestMaterialsForQuoResponse
    {
        public ICollection<MaterialForQuo> TestMaterials { get; set; }
        public bool NeedClearList { get; set; }
    }

    public class LockDeviceResponse
    {
        /// <summary>
        /// The status is read by enum member name.
        /// </summary>
        public LockDeviceResponseStatus Status { get; set; }
    }

    public class UnlockDeviceStatusResponse
    {
        public UnlockDeviceStatusResponseStatus Status { get; set; }
    }

    public class ReceivedPatient
    {
        public string Pid { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Uses Surname where DevicePatient uses LastName, so the JSON keys differ: "surname"
        /// against "lastName".
        /// </summary>
        public string Surname { get; set; }
        public string MiddleName { get; set; }
        public string Sex { get; set; }
        public LocalDate? BirthDate { get; set; }
        public string AssignedPatientLocation { get; set; }
        public string PriorPatientLocation { get; set; }
    }

    public class ReceivedOrder
    {
        /// <summary>
        /// The order fields are kept as strings.
        /// </summary>
        public string OrderControlRaw { get; set; }
        public string OrderStatusRaw { get; set; }
        public string OrderLisId { get; set; }
        public string ResultTypeRaw { get; set; }
        public string Location { get; set; }
    }

    public class ReceivedOrderRequest
    {
        /// <summary>
        /// The message type is written by enum member name.
        /// </summary>
        public OrderMessageType MessageType { get; set; }
        public ReceivedPatient Patient { get; set; }
        public ICollection<ReceivedOrder> Orders { get; set; }
    }

    /// <summary>
    /// A patient result the server wants forwarded to the LIS.
    /// </summary>
    public class LisTestResult
    {
        public int TestId { get; set; }
        public string Pid { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientSex { get; set; }
        public LocalDate? PatientBirthDate { get; set; }
        public string TestName { get; set; }
        public string LotNumber { get; set; }
        public string OrderLisId { get; set; }
        public string Value { get; set; }
        public Unit Unit { get; set; }
        public string InstrumentFlag { get; set; }
        public OffsetDateTime ResultDate { get; set; }
        public SpecimenType? SpecimenType { get; set; }
    }

    public class LisQCTestResult
    {
        public int TestId { get; set; }
        public string TestName { get; set; }
        public string LotNumber { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Value and QcValue are both text.
        /// </summary>
        public string QcValue { get; set; }
        public Unit Unit { get; set; }
        public OffsetDateTime ResultDate { get; set; }
    }

    public class LisCancelledOrder
    {
        public OrderMessageType MessageType { get; set; }
        public string OrderLisId { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// A list of strings, null if omitted.
        /// </summary>
        public ICollection<string> RequestedTests { get; set; }
    }
}
