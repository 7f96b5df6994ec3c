using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

/// <summary>
/// Where one device's conversation stands: the number of the next message, the lists being sent
/// and the requests still due. Immutable, so operations (shared by every device) keep nothing of
/// their own. Every transition moves on to the next HDR.control_id; a step that sends nothing
/// just leaves a gap in the numbers.
/// </summary>
internal sealed record GlobalState
{
    public int CurrentMessageNumber { get; init; } = 1;

    /// <summary>
    /// The vendor directive step to resume at (0 to 9).
    /// </summary>
    public ushort CurrentDirectiveIndex { get; init; }

    public PoctOperatorList OperatorList { get; init; } = PoctOperatorList.Empty;
    public PoctPatientList PatientList { get; init; } = PoctPatientList.Empty;
    public PoctMaterialList MaterialList { get; init; } = PoctMaterialList.Empty();
    public PoctOslerOriginOrderList OslerOrderList { get; init; } = PoctOslerOriginOrderList.Empty;

    public bool NeedQCMaterialsList { get; init; }
    public bool NeedTestMaterialsList { get; init; }
    public bool NeedRequestOslerOrdersForPatientQuery { get; init; }
    public bool NeedRequestOslerPatientDemographicsQuery { get; init; }

    private GlobalState Next() => this with { CurrentMessageNumber = CurrentMessageNumber + 1 };

    public GlobalState SendAndContinue() => Next();
    public GlobalState SendAndSetDirectiveIndex(ushort index) => Next() with { CurrentDirectiveIndex = index };
    public GlobalState SendAndContinueWithOperatorListSet(PoctOperatorList list) => Next() with { OperatorList = list };
    public GlobalState SendAndContinueWithPatientListSet(PoctPatientList list) => Next() with { PatientList = list };
    public GlobalState SendAndContinueWithMaterialListSet(PoctMaterialList list) => Next() with { MaterialList = list };
    public GlobalState SendAndContinueWithOslerOrderListSet(PoctOslerOriginOrderList list) => Next() with { OslerOrderList = list };

    public GlobalState End() => Next();
    public GlobalState EndAndOperatorsNotNeeded() => Next() with { OperatorList = PoctOperatorList.Empty };
    public GlobalState EndAndPatientsNotNeeded() => Next() with { PatientList = PoctPatientList.Empty };

    public GlobalState EndAndMaterialsNotNeeded() => Next() with
    {
        NeedQCMaterialsList = false, NeedTestMaterialsList = false, MaterialList = PoctMaterialList.Empty()
    };

    public GlobalState EndAndDirectivesNotNeeded() => Next() with { CurrentDirectiveIndex = 0 };
    public GlobalState EndAndOslerOrdersNotNeeded() => Next() with { OslerOrderList = PoctOslerOriginOrderList.Empty };

    /// <summary>
    /// The patient id was asked for; the operation hands on to sending its orders.
    /// </summary>
    public GlobalState EndAndOslerOrderListQueryRequested() => Next() with { NeedRequestOslerOrdersForPatientQuery = false };

    /// <summary>
    /// The patient id was asked for; the operation hands on to sending the patients.
    /// </summary>
    public GlobalState EndAndOslerPatientDemographicsQueryRequested() => Next() with { NeedRequestOslerPatientDemographicsQuery = false };

    /// <summary>
    /// Closing the link is the protocol engine's part (there is none yet); for the conversation
    /// these only move on to the next message number, as the operations' next steps tell the rest.
    /// </summary>
    public GlobalState AbnormalTermination() => Next();
    public GlobalState Terminating(PoctCommands commands) => Next();
    public GlobalState Terminated() => Next();
}
