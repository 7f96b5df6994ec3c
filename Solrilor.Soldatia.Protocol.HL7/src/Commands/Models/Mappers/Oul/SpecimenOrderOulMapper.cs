/*
 * Converts an observation order between its HL7 group (OBR with optional ORC, NTE, TQ1 and
 * results) and the SpecimenOrderOul model, in both directions. The common order goes to
 * SpecimenOrderCommonOrderOulMapper and each result to SpecimenOrderResultOulMapper. Notes and
 * timing are unwrapped or wrapped segment by segment here.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

internal class SpecimenOrderOulMapper :
    IMap<SpecimenOrderOul, OulSpecimenOrder>,
    IMap<OulSpecimenOrder, SpecimenOrderOul>
{
    static readonly Lazy<SpecimenOrderOulMapper> _lazy =
        new(() => new SpecimenOrderOulMapper());

    public static SpecimenOrderOulMapper Instance => _lazy.Value;

    static readonly SpecimenOrderCommonOrderOulMapper _commonOrderMapper =
        SpecimenOrderCommonOrderOulMapper.Instance;
    static readonly SpecimenOrderResultOulMapper _orderResultMapper =
        SpecimenOrderResultOulMapper.Instance;

    public SpecimenOrderOul? Map(OulSpecimenOrder? target)
    {
        // Expects a non-null order, since ObservationOrder is read straight away. Each optional
        // list stays null when absent, and an empty list maps to an empty list.
        return new SpecimenOrderOul(
            target.ObservationOrder.Value)
        {
            CommonOrder = _commonOrderMapper.Map(target.CommonOrder),
            NotesAndCommentsForDetail = target.NotesAndCommentsForDetail?.Select(
                    n => n.Value).ToList(),
            TimingQuantity = target.TimingQuantity?.Select(
                    t => t.Value).ToList(),
            Results = target.Results?.Select(
                    r => _orderResultMapper.Map(r)).ToList()
        };
    }

    public OulSpecimenOrder? Map(SpecimenOrderOul target)
    {
        // The OulSpecimenOrder constructor takes every part by position: OBR, the common order,
        // then notes, timing and results, each null when the model has none.
        return new OulSpecimenOrder(
            new HL7ObrSegment(
                target.ObservationOrder),
            _commonOrderMapper.Map(target.CommonOrder),
            target.NotesAndCommentsForDetail?.ConvertAll(
                n => (new HL7NteSegment(n))),
            target.TimingQuantity?.ConvertAll(
                t => (new HL7Tq1Segment(t))),
            target.Results?.ConvertAll(
                r => _orderResultMapper.Map(r))
        );
    }
}
