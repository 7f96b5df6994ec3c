/*
 * Pairs one patient's identification with visit data; the visit may be null while the
 * identification is always passed in.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;

public class QueryResponseAdr
{
    public PatientIdentification PatientIdentification { get; }
    public PatientVisit? PatientVisit { get; }

    public QueryResponseAdr(PatientIdentification patientIdentification, PatientVisit? patientVisit)
    {
        PatientIdentification = patientIdentification;
        PatientVisit = patientVisit;
    }
}
