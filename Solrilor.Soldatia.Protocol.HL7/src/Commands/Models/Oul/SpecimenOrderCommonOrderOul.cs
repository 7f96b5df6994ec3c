/*
 * Holds the common order of an OUL specimen order, with an optional attached document set at
 * initialization.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class SpecimenOrderCommonOrderOul
{
    public CommonOrder CommonOrder { get; }

    public SpecimenOrderCommonOrderDocumentOul? OrderDocument { get; init; }

    public SpecimenOrderCommonOrderOul(CommonOrder commonOrder)
    {
        CommonOrder = commonOrder;
    }
}
