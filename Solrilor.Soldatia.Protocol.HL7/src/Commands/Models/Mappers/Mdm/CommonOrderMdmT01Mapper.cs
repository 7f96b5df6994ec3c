/*
 * Converts an MDM T01 common order both ways between its command model and its HL7 segments. The
 * required ORC and OBR segments are wrapped or unwrapped, and the optional TQ1 and NTE lists are
 * mapped item by item. One shared instance is created lazily.
 */
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mdm;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Mdm;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Mdm;

internal class CommonOrderMdmT01Mapper : IMap<CommonOrderMdmT01, MdmT01CommonOrder>, IMap<MdmT01CommonOrder, CommonOrderMdmT01>
{
    public static CommonOrderMdmT01Mapper Instance => _lazy.Value;

    public CommonOrderMdmT01 Map(MdmT01CommonOrder target)
    {
        return new CommonOrderMdmT01(target.CommonOrder.Value, target.ObservationRequest.Value)
        {
            TimingQuantity = target.TimeQuantities?.Select(t => t.Value).ToList(),
            NotesAndComments = target.NotesAndCommentsForObservation?.Select(n => n.Value).ToList()
        };
    }

    public MdmT01CommonOrder Map(CommonOrderMdmT01 target)
    {
        return new MdmT01CommonOrder(new HL7OrcSegment(target.CommonOrder), new HL7ObrSegment(target.ObservationRequest))
        {
            TimeQuantities = target.TimingQuantity?.ConvertAll(t => new HL7Tq1Segment(t)),
            NotesAndCommentsForObservation = target.NotesAndComments?.ConvertAll(n => new HL7NteSegment(n))
        };
    }

    public CommonOrderMdmT01Mapper()
    {
    }

    private static readonly Lazy<CommonOrderMdmT01Mapper> _lazy = new(() => new());
}
