using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

/// <summary>
/// Where one device's conversation stands: the number of the next message, the topics still to
/// send and the lists being sent. Immutable, so operations (shared by every device) keep nothing
/// of their own. Every transition moves on to the next HDR.control_id; a step that sends nothing
/// just leaves a gap in the numbers.
/// </summary>
internal sealed record GlobalState
{
    internal enum SessionStatus
    {
        /// <summary>No HEL.R01 yet, or the last session ended.</summary>
        Closed,
        Open,
        /// <summary>The session is to be ended with END.R01 (ABN).</summary>
        Aborting,
        /// <summary>END.R01 sent, waiting for the device's answer.</summary>
        Terminating
    }

    public int CurrentMessageNumber { get; init; } = 1;
    public SessionStatus Status { get; init; }

    /// <summary>
    /// The vendor directive step to resume at (0 to 9).
    /// </summary>
    public ushort CurrentDirectiveIndex { get; init; }

    public PoctOperatorList OperatorList { get; init; } = PoctOperatorList.Empty;
    public PoctPatientList PatientList { get; init; } = PoctPatientList.Empty;
    public PoctMaterialList MaterialList { get; init; } = PoctMaterialList.Empty();
    public PoctOslerOriginOrderList OslerOrderList { get; init; } = PoctOslerOriginOrderList.Empty;

    public bool NeedObservations { get; init; }
    public bool NeedLock { get; init; }
    public bool NeedUnlock { get; init; }
    public bool NeedTime { get; init; }
    public bool NeedOperators { get; init; }
    public bool NeedPatients { get; init; }
    public bool NeedQCMaterialsList { get; init; }
    public bool NeedTestMaterialsList { get; init; }
    public bool NeedDirectives { get; init; }
    public bool NeedOslerOrders { get; init; }
    public bool NeedRequestOslerOrdersForPatientQuery { get; init; }
    public bool NeedRequestOslerPatientDemographicsQuery { get; init; }

    private GlobalState Next() => this with { CurrentMessageNumber = CurrentMessageNumber + 1 };

    /// <summary>
    /// A device said hello: the session is open and the topics sent once a session are due.
    /// </summary>
    public GlobalState Opened(PoctCommands commands) => Next() with
    {
        Status = SessionStatus.Open,
        NeedTime = true,
        NeedOperators = commands.LoadOperators is not null,
        NeedPatients = commands.LoadPatients is not null,
        NeedQCMaterialsList = commands.LoadQCMaterials is not null,
        NeedTestMaterialsList = commands.LoadTestMaterials is not null,
        NeedDirectives = true
    };

    public GlobalState SendAndContinue() => Next();
    public GlobalState SendAndSetDirectiveIndex(ushort index) => Next() with { CurrentDirectiveIndex = index };
    public GlobalState SendAndContinueWithOperatorListSet(PoctOperatorList list) => Next() with { OperatorList = list };
    public GlobalState SendAndContinueWithPatientListSet(PoctPatientList list) => Next() with { PatientList = list };
    public GlobalState SendAndContinueWithMaterialListSet(PoctMaterialList list) => Next() with { MaterialList = list };
    public GlobalState SendAndContinueWithOslerOrderListSet(PoctOslerOriginOrderList list) => Next() with { OslerOrderList = list };

    public GlobalState End() => Next();
    public GlobalState EndAndOperatorsNotNeeded() => Next() with { NeedOperators = false, OperatorList = PoctOperatorList.Empty };
    public GlobalState EndAndPatientsNotNeeded() => Next() with { NeedPatients = false, PatientList = PoctPatientList.Empty };

    public GlobalState EndAndMaterialsNotNeeded() => Next() with
    {
        NeedQCMaterialsList = false, NeedTestMaterialsList = false, MaterialList = PoctMaterialList.Empty()
    };

    public GlobalState EndAndDirectivesNotNeeded() => Next() with { NeedDirectives = false, CurrentDirectiveIndex = 0 };
    public GlobalState EndAndOslerOrdersNotNeeded() => Next() with { NeedOslerOrders = false, OslerOrderList = PoctOslerOriginOrderList.Empty };

    /// <summary>
    /// The patient id was asked for; its orders are sent next.
    /// </summary>
    public GlobalState EndAndOslerOrderListQueryRequested() => Next() with { NeedRequestOslerOrdersForPatientQuery = false, NeedOslerOrders = true };

    /// <summary>
    /// The patient id was asked for; the patients are sent next.
    /// </summary>
    public GlobalState EndAndOslerPatientDemographicsQueryRequested() => Next() with { NeedRequestOslerPatientDemographicsQuery = false, NeedPatients = true };

    public GlobalState AbnormalTermination() => Next() with { Status = SessionStatus.Aborting };
    public GlobalState Terminating(PoctCommands commands) => Next() with { Status = SessionStatus.Terminating };
    public GlobalState Terminated() => Next() with { Status = SessionStatus.Closed };
}
