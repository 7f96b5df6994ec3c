/*
 * Groups one non-patient observation record: service role, status and reason, control material
 * details, timestamps, the individual results, operator, reagent and comment texts, all init-only.
 */
using System.Collections.Generic;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Represents an Observation external data
/// </summary>
public class PoctNonPatientObservation
{
    public PoctObservationServiceRole ServiceRole { get; init; }
    public PoctObservationServiceStatus ServiceStatus { get; init; }
    public PoctObservationServiceReason ServiceReason { get; init; }
    public string Sequence { get; init; }
    public string ControlName { get; init; }
    public string ControlLotNumber { get; init; }
    public string ControlLevel { get; init; }
    public string ControlCalVerRepetition { get; init; }
    public ZonedDateTime? ControlExpirationDateTime { get; init; }
    public ZonedDateTime? ObservationDateTime { get; init; }
    /// <summary>
    /// Each PoctObservation holds one result; the list stays null when none is supplied.
    /// </summary>
    public List<PoctObservation> Observations { get; init; }
    public PoctOperator Operator { get; init; }
    public PoctReagent Reagent { get; init; }
    public string[] Comments { get; init; }
}
