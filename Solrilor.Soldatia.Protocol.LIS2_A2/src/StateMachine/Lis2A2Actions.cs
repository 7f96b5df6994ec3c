namespace Solrilor.Soldatia.Protocol.LIS2_A2.StateMachine;

/// <summary>
/// Known Actions taken by the LIS2 Protocol
/// </summary>
public enum Lis2A2Actions {
    /// <summary>
    /// From RequestObservations on, values are implicit and follow in order from 1, so inserting a
    /// member renumbers everything after it.
    /// </summary>
    None = 0,
    RequestEvents = 1,
    RequestObservations,
    SetTimeDirective,
    SetDeviceConfig,
    SetOperatorList,
    SetCommentList,
    SetPatientsList,
    SetQCReagentList,
    SetReagentList,
    SetDirectiveEnd
}
