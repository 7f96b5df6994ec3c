/*
 * FC composite with a required class code, fixed by the constructor, and an optional effective
 * date set by initializer.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class FinancialClass
{
    public CodedWithExceptions FinancialClassCode { get; }
    public DTM EffectiveDate { get; init; }

    public FinancialClass(CodedWithExceptions financialClassCode) => FinancialClassCode = financialClassCode;
}
