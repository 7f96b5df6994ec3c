/*
 * Holds one insurance entry whose plan comes through the constructor, with the set id, company id
 * and plan type as optional init-only values.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class PatientInsurance
{

    public string? SetIdIn1 { get; init; }

    /// <summary>
    /// Has an init accessor as well as the constructor assignment, so an object initializer can
    /// overwrite the plan passed to the constructor.
    /// </summary>
    public CodedWithExceptions InsurancePlan { get; init; }

    public ExtendedCompositeIdWithCheckDigit? InsuranceCompanyId { get; init; }

    public CodedWithExceptions? PlanType { get; init; }

    public PatientInsurance(CodedWithExceptions insurancePlan)
    {
        InsurancePlan = insurancePlan;
    }

}
