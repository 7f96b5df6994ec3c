/*
 * Carries one optional patient, set only at initialization.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;

public class PoctOslerOriginOrderListPatientId
{
public PoctPatient? Patient { get; init; }
}
