/*
 * Converts a DFT order-detail group to and from its command model: one OBR segment plus optional
 * NTE note segments. Both directions return null for a null input, which lets the common-order
 * mapper pass an absent order straight through.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class CommonOrderOrderDftMapper : IMap<CommonOrderOrderDft, DftCommonOrderOrder>,
    IMap<DftCommonOrderOrder, CommonOrderOrderDft>
{
    private static readonly Lazy<CommonOrderOrderDftMapper> _lazy =
        new Lazy<CommonOrderOrderDftMapper>(() => new CommonOrderOrderDftMapper());

    public static CommonOrderOrderDftMapper Instance => _lazy.Value;

    public CommonOrderOrderDft Map(DftCommonOrderOrder target)
    {
        // `null!` returns null while keeping the declared return type non-nullable, so callers get
        // no compiler warning and must check for null themselves.
        if (target == null)
            return null!;
        return new CommonOrderOrderDft(target.OrderDetail.Value!)
        {
            NotesAndCommentsForOrder = target.NotesAndCommentsForOrder?.Select(n => n.Value!).ToList()
        };
    }

    public DftCommonOrderOrder Map(CommonOrderOrderDft target)
    {
        if (target == null)
            return null!;
        return new DftCommonOrderOrder(new HL7ObrSegment(target.OrderDetailSegment))
        {
            NotesAndCommentsForOrder =
                target.NotesAndCommentsForOrder?.ConvertAll(n => new HL7NteSegment(n))
        };
    }
}
