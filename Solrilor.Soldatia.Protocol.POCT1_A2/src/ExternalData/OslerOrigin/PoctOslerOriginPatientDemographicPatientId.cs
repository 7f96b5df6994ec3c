/*
 * Carries one optional patient, set at initialization and otherwise null.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;

public class PoctOslerOriginPatientDemographicPatientId
{
    public PoctPatient? Patient { get; init; }
}
