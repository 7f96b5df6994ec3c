/*
 * Converts a DFT observation group to and from its command model: one OBX result segment plus
 * optional NTE note segments. The forward direction unwraps each segment's value and the reverse
 * wraps each value in a new segment object.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class CommonOrderObservationDftMapper : IMap<CommonOrderObservationDft, DftCommonOrderObservation>,
    IMap<DftCommonOrderObservation, CommonOrderObservationDft>
{
    private static readonly Lazy<CommonOrderObservationDftMapper> _lazy =
        new Lazy<CommonOrderObservationDftMapper>(() => new CommonOrderObservationDftMapper());

    public static CommonOrderObservationDftMapper Instance => _lazy.Value;

    public CommonOrderObservationDft Map(DftCommonOrderObservation target)
    {
        // The `!` only silences nullability warnings and performs no runtime check, so a null
        // Result value reaches the constructor as null.
        return new CommonOrderObservationDft(target.Result.Value!)
        {
            NotesAndCommentsForResult = target.NotesAndCommentsForResult?.Select(n => n.Value!).ToList()
        };
    }

    public DftCommonOrderObservation Map(CommonOrderObservationDft target)
    {
        return new DftCommonOrderObservation(new HL7ObxSegment(target.Result))
        {
            NotesAndCommentsForResult = target.NotesAndCommentsForResult?.ConvertAll(n => new HL7NteSegment(n))
        };
    }
}
