/*
 * Visit data with both parts optional; either property may be null.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class VisitDft
{
    public PatientVisit? PatientVisit { get; init; }
    public PatientVisitAdditionalInformation? PatientVisitAdditionalInformation { get; init; }
}
