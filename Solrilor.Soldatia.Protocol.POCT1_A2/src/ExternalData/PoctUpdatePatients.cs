/*
 * One action-tagged patient batch, built by PoctPatientList for incremental lists.
 */
using System.Collections.Immutable;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctUpdatePatients
{
    public PoctUpdateActionCd UpdateAction { get; init; }
    public ImmutableList<PoctPatient> Patients { get; init; }
}
