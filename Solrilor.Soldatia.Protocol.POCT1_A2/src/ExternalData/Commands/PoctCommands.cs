/*
 * Binds a device's host callbacks to that device's id, turning each optional delegate into a
 * command object that the protocol operations call. The constructor takes the callbacks as
 * nullable custom delegate types and adapts each one to a Func through its Invoke method. It then
 * hands that Func to Save or Load together with the same deviceId. Save substitutes a no-op for a
 * missing callback, while Load returns null for it. All properties are get-only, so the set of
 * commands is fixed once the instance is built.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;
using static Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands.PoctCommandDefinitions;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;

/// <summary>
/// The commands of one device, each bound to its deviceId. Any callback may be null (the device
/// model lacks the capability). A load command is then null too, so the operations can test for
/// it; a save command is always present and does nothing without a callback.
/// </summary>
public class PoctCommands
{
    /// <summary>
    /// The type argument is what the operations hand to the host. For the observation and event
    /// saves it is a List, so one call can carry many items.
    /// </summary>
    public SaveCommand<PoctHello> SaveHello { get; }
    public SaveCommand<List<PoctPatientObservation>> SavePatientObservation { get; }
    public SaveCommand<List<PoctNonPatientObservation>> SaveNonPatientObservation { get; }
    public SaveCommand<List<PoctEvent>> SaveEvents { get; }
    public SaveCommand<PoctDeviceStatus> SaveDeviceStatus { get; }
    /// <summary>
    /// Unlike every other command here, this property is neither wrapped in a command object nor
    /// bound to deviceId; it is the host delegate itself.
    /// </summary>
    public LoadCurrentDateTime LoadCurrentDateTime { get; }
    /// <summary>
    /// Example: new PoctCommands(3, loadPatientList: f) leaves this property null, while
    /// LoadPatients becomes a LoadCommand holding 3 and f.
    /// </summary>
    public LoadCommand<PoctOperatorList>? LoadOperators { get; }
    public LoadCommand<PoctPatientList>? LoadPatients { get; }
    /// <summary>
    /// The QC and test material loads share the PoctMaterialList type but come from separate
    /// callbacks, so a host may supply one without the other.
    /// </summary>
    public LoadCommand<PoctMaterialList>? LoadQCMaterials { get; }
    public LoadCommand<PoctMaterialList>? LoadTestMaterials { get; }
    /// <summary>
    /// The nullable type argument lets a callback complete with null. That is distinct from the
    /// command itself being null when no callback was given.
    /// </summary>
    public LoadCommand<PoctUnlock?>? LoadUnlock { get; }
    public LoadCommand<PoctLock?>? LoadLock { get; }
    public LoadCommand<PoctSightClearAllResults?>? LoadSightClearResults { get; }
    public LoadCommand<PoctSightConfig?>? LoadSightConfig { get; }
    public LoadCommand<PoctSightQCs?>? LoadSightQCs { get; }
    public LoadCommand<PoctSightReferenceRanges?>? LoadSightReferenceRanges { get; }
    public LoadCommand<PoctSightLockoutWithReason?>? LoadSightLockoutWithReason { get; }
    public LoadCommand<PoctSightReleaseVendorLockout?>? LoadSightReleaseVendorLockout { get; }
    public LoadCommand<PoctSightResetConfig?>? LoadSightResetConfig { get; }
    public LoadCommand<PoctSightClearOperators?>? LoadSightClearOperators { get; }
    public LoadCommand<PoctSightResetRegerenceRanges?>? LoadSightResetRegerenceRanges { get; }
    public LoadCommand<PoctTelrivelConfig?>? LoadTelrivelConfig { get; }
    /// <summary>
    /// These two saves and the load after them are built from three separate callbacks, so a host
    /// may supply the saves without the load.
    /// </summary>
    public SaveCommand<PoctOslerOriginOrderListPatientId> SaveOslerOriginOrderListForPatientQuery { get; }
    public SaveCommand<PoctOslerOriginPatientDemographicPatientId> SaveOslerOriginPatientDemographicsQuery { get; }
    public LoadCommand<PoctOslerOriginOrderList>? LoadOslerOriginOrderListForPatient { get; }

    /// <summary>
    /// The order of the arguments is the one the host passes them in, positionally; any may be
    /// left out.
    /// </summary>
    public PoctCommands(
        int deviceId,
        SaveHello? saveHello = null,
        SavePatientObservation? savePatientObservation = null,
        SaveNonPatientObservation? saveNonPatientObservation = null,
        LoadCurrentDateTime? loadCurrentDateTime = null,
        SaveEvents? saveEvents = null,
        SaveDeviceStatus? saveDeviceStatus = null,
        LoadConfiguration? loadConfiguration = null,
        LoadCommentList? loadCommentList = null,
        LoadPatientList? loadPatientList = null,
        LoadOperatorList? loadOperatorList = null,
        LoadQCMaterialList? loadQCMaterialList = null,
        LoadTestMaterialList? loadTestMaterialList = null,
        LoadStartContinuous? loadStartContinuous = null,
        LoadUnlock? loadUnlock = null,
        LoadLock? loadLock = null,
        LoadSightClearResults? loadSightClearResults = null,
        LoadSightConfig? loadSightConfig = null,
        LoadSightQCs? loadSightQCs = null,
        LoadSightReferenceRanges? loadSightReferenceRanges = null,
        LoadSightLockoutWithReason? loadSightLockoutWithReason = null,
        LoadSightReleaseVendorLockout? loadSightReleaseVendorLockout = null,
        LoadSightResetConfig? loadSightResetConfig = null,
        LoadSightClearOperators? loadSightClearOperators = null,
        LoadSightResetRegerenceRanges? loadSightResetRegerenceRanges = null,
        LoadTelrivelConfig? loadTelrivelConfig = null,
        SaveOslerOriginOrderListForPatientQuery? saveOslerOriginOrderListForPatientQuery = null,
        SaveOslerOriginPatientDemographicsQuery? saveOslerOriginPatientDemographicsQuery = null,
        LoadOslerOriginOrderListForPatient? loadOslerOriginOrderListForPatient = null)
    {
        // Each custom delegate is turned into a Func through its Invoke method group. The null
        // test comes first because forming a delegate from Invoke on a null reference throws.
        // Example: with saveHello null, Save receives null and stores a no-op bound to deviceId.
        SaveHello = Save<PoctHello>(deviceId, saveHello is null ? null : saveHello.Invoke);
        SavePatientObservation = Save<List<PoctPatientObservation>>(deviceId, savePatientObservation is null ? null : savePatientObservation.Invoke);
        SaveNonPatientObservation = Save<List<PoctNonPatientObservation>>(deviceId, saveNonPatientObservation is null ? null : saveNonPatientObservation.Invoke);
        SaveEvents = Save<List<PoctEvent>>(deviceId, saveEvents is null ? null : saveEvents.Invoke);
        SaveDeviceStatus = Save<PoctDeviceStatus>(deviceId, saveDeviceStatus is null ? null : saveDeviceStatus.Invoke);
        // The null-forgiving operator only quiets the nullable check. Nothing is wrapped or bound
        // here, and a missing callback leaves this property null.
        LoadCurrentDateTime = loadCurrentDateTime!;
        // Loads go through Load, which keeps null as null, so a missing callback gives a null
        // property instead of a no-op.
        LoadOperators = Load<PoctOperatorList>(deviceId, loadOperatorList is null ? null : loadOperatorList.Invoke);
        LoadPatients = Load<PoctPatientList>(deviceId, loadPatientList is null ? null : loadPatientList.Invoke);
        LoadQCMaterials = Load<PoctMaterialList>(deviceId, loadQCMaterialList is null ? null : loadQCMaterialList.Invoke);
        LoadTestMaterials = Load<PoctMaterialList>(deviceId, loadTestMaterialList is null ? null : loadTestMaterialList.Invoke);
        // The lock, unlock and device-specific loads below follow the same pattern: one parameter
        // feeds one property.
        LoadUnlock = Load<PoctUnlock?>(deviceId, loadUnlock is null ? null : loadUnlock.Invoke);
        LoadLock = Load<PoctLock?>(deviceId, loadLock is null ? null : loadLock.Invoke);
        LoadSightClearResults = Load<PoctSightClearAllResults?>(deviceId, loadSightClearResults is null ? null : loadSightClearResults.Invoke);
        LoadSightConfig = Load<PoctSightConfig?>(deviceId, loadSightConfig is null ? null : loadSightConfig.Invoke);
        LoadSightQCs = Load<PoctSightQCs?>(deviceId, loadSightQCs is null ? null : loadSightQCs.Invoke);
        LoadSightReferenceRanges = Load<PoctSightReferenceRanges?>(deviceId, loadSightReferenceRanges is null ? null : loadSightReferenceRanges.Invoke);
        LoadSightLockoutWithReason = Load<PoctSightLockoutWithReason?>(deviceId, loadSightLockoutWithReason is null ? null : loadSightLockoutWithReason.Invoke);
        LoadSightReleaseVendorLockout = Load<PoctSightReleaseVendorLockout?>(deviceId, loadSightReleaseVendorLockout is null ? null : loadSightReleaseVendorLockout.Invoke);
        LoadSightResetConfig = Load<PoctSightResetConfig?>(deviceId, loadSightResetConfig is null ? null : loadSightResetConfig.Invoke);
        LoadSightClearOperators = Load<PoctSightClearOperators?>(deviceId, loadSightClearOperators is null ? null : loadSightClearOperators.Invoke);
        LoadSightResetRegerenceRanges = Load<PoctSightResetRegerenceRanges?>(deviceId, loadSightResetRegerenceRanges is null ? null : loadSightResetRegerenceRanges.Invoke);
        LoadTelrivelConfig = Load<PoctTelrivelConfig?>(deviceId, loadTelrivelConfig is null ? null : loadTelrivelConfig.Invoke);
        // The query saves go through Save like the earlier ones, so a missing callback still
        // yields a command that completes without storing anything.
        SaveOslerOriginOrderListForPatientQuery = Save<PoctOslerOriginOrderListPatientId>(deviceId, saveOslerOriginOrderListForPatientQuery is null ? null : saveOslerOriginOrderListForPatientQuery.Invoke);
        SaveOslerOriginPatientDemographicsQuery = Save<PoctOslerOriginPatientDemographicPatientId>(deviceId, saveOslerOriginPatientDemographicsQuery is null ? null : saveOslerOriginPatientDemographicsQuery.Invoke);
        LoadOslerOriginOrderListForPatient = Load<PoctOslerOriginOrderList>(deviceId, loadOslerOriginOrderListForPatient is null ? null : loadOslerOriginOrderListForPatient.Invoke);
    }

    /// <summary>
    /// Example: Load&lt;PoctPatientList&gt;(5, null) returns null, and
    /// Load&lt;PoctPatientList&gt;(5, f) returns a LoadCommand holding 5 and f.
    /// </summary>
    private static LoadCommand<T>? Load<T>(int deviceId, Func<int, Task<T>>? load) =>
        load is null ? null : new LoadCommand<T>(deviceId, load);

    /// <summary>
    /// Without a callback, Run completes at once, so a message the model does not store is dropped.
    /// </summary>
    private static SaveCommand<T> Save<T>(int deviceId, Func<int, T, Task>? save) =>
        new(deviceId, save ?? ((_, _) => Task.CompletedTask));
}
