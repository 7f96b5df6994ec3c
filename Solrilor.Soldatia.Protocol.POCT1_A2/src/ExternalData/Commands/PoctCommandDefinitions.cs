/*
 * Declares the callback shapes the protocol uses to hand device data to the host and to ask the
 * host for data to send back. Save delegates take what a device reported and return only a Task,
 * so completion is their only result. Load delegates return what the device should receive. Most
 * take a device id and run asynchronously; the clock callback takes no arguments and returns a
 * NodaTime ZonedDateTime directly.
 */
using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;

/// <summary>
/// Host-supplied callbacks, each getting the id of the device it runs for. The full names of these
/// delegate types are the capability and action names the host and its server use, so they must
/// not be renamed.
/// </summary>
public static class PoctCommandDefinitions
{
    public delegate Task SaveHello(int deviceId, PoctHello hello);
    public delegate Task SavePatientObservation(int deviceId, List<PoctPatientObservation> observations);
    public delegate Task SaveNonPatientObservation(int deviceId, List<PoctNonPatientObservation> observations);
    /// <summary>
    /// This call is synchronous and takes no device id, so one host clock serves every device; the
    /// ZonedDateTime carries its time zone with the instant.
    /// </summary>
    public delegate ZonedDateTime LoadCurrentDateTime();
    public delegate Task SaveEvents(int deviceId, List<PoctEvent> events);
    public delegate Task SaveDeviceStatus(int deviceId, PoctDeviceStatus status);
    public delegate Task<PoctConfig> LoadConfiguration(int deviceId);
    public delegate Task<PoctCommentList> LoadCommentList(int deviceId);
    public delegate Task<PoctPatientList> LoadPatientList(int deviceId);
    public delegate Task<PoctOperatorList> LoadOperatorList(int deviceId);
    public delegate Task<PoctMaterialList> LoadQCMaterialList(int deviceId);
    public delegate Task<PoctMaterialList> LoadTestMaterialList(int deviceId);
    /// <summary>
    /// This callback answers with a flag only; unlike the nullable loaders below, it returns no
    /// object.
    /// </summary>
    public delegate Task<bool> LoadStartContinuous(int deviceId);
    /// <summary>
    /// Null when no unlock is pending.
    /// </summary>
    public delegate Task<PoctUnlock?> LoadUnlock(int deviceId);
    /// <summary>
    /// Null when no lock is pending.
    /// </summary>
    public delegate Task<PoctLock?> LoadLock(int deviceId);
    /// <summary>
    /// Like the lock loaders above, these loaders return nullable results, so callers must handle a
    /// null from each one.
    /// </summary>
    public delegate Task<PoctSightClearAllResults?> LoadSightClearResults(int deviceId);
    public delegate Task<PoctSightConfig?> LoadSightConfig(int deviceId);
    public delegate Task<PoctSightQCs?> LoadSightQCs(int deviceId);
    public delegate Task<PoctSightReferenceRanges?> LoadSightReferenceRanges(int deviceId);
    public delegate Task<PoctSightLockoutWithReason?> LoadSightLockoutWithReason(int deviceId);
    public delegate Task<PoctSightReleaseVendorLockout?> LoadSightReleaseVendorLockout(int deviceId);
    public delegate Task<PoctSightResetConfig?> LoadSightResetConfig(int deviceId);
    public delegate Task<PoctSightClearOperators?> LoadSightClearOperators(int deviceId);
    public delegate Task<PoctSightResetRegerenceRanges?> LoadSightResetRegerenceRanges(int deviceId);
    public delegate Task<PoctTelrivelConfig?> LoadTelrivelConfig(int deviceId);
    /// <summary>
    /// The query savers pass a patient id to the host and return nothing, while the order list
    /// comes from a separate loader whose result is not nullable.
    /// </summary>
    public delegate Task SaveOslerOriginOrderListForPatientQuery(int deviceId, PoctOslerOriginOrderListPatientId query);
    public delegate Task SaveOslerOriginPatientDemographicsQuery(int deviceId, PoctOslerOriginPatientDemographicPatientId query);
    public delegate Task<PoctOslerOriginOrderList> LoadOslerOriginOrderListForPatient(int deviceId);
}
