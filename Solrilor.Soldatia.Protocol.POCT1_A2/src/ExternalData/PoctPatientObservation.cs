/*
 * One observation record: service role, status and reason, with optional time, sequence, patient,
 * observations, operator, order, specimen, reagent and comment texts. Every reference member
 * defaults to null when not initialized.
 */
using NodaTime;


namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctPatientObservation
{
    public PoctObservationServiceRole ServiceRole { get; init; }
    public PoctObservationServiceStatus ServiceStatus { get; init; }
    public PoctObservationServiceReason ServiceReason { get; init; }
    public ZonedDateTime? ObservationDateTime { get; init; }
    public string? Sequence { get; init; }
    public PoctPatient? Patient { get; init; }
    public List<PoctObservation>? Observations { get; init; }
    public PoctOperator? Operator { get; init; }
    public PoctOrder? Order { get; init; }
    public PoctSpecimen? Specimen { get; init; }
    public PoctReagent? Reagent { get; init; }
    public string[]? Comments { get; init; }
}
