/*
 * Maps a single OMG order group, one ORC and one OBR segment, to and from its command model,
 * through a lazily created singleton.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Omg;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Omg;

internal sealed class GeneralClinicalOrderOrderMapper : IMap<GeneralClinicalOrderOrder, OmgOrder>, IMap<OmgOrder, GeneralClinicalOrderOrder>
{
    public static GeneralClinicalOrderOrderMapper Instance => _lazy.Value;

    private GeneralClinicalOrderOrderMapper()
    {
    }

    public GeneralClinicalOrderOrder Map(OmgOrder target)
    {
        // Each segment Value is checked for null before the command is built, and the name of the
        // Value property is passed to ThrowHelper; the reverse method performs no such check.
        if (target.CommonOrder.Value is null) ThrowHelper.ThrowArgumentNullException(nameof(HL7OrcSegment.Value));
        if (target.ObservationRequest.Value is null) ThrowHelper.ThrowArgumentNullException(nameof(HL7ObrSegment.Value));

        return new(target.CommonOrder.Value, target.ObservationRequest.Value);
    }

    public OmgOrder Map(GeneralClinicalOrderOrder target) => new(new HL7OrcSegment(target.CommonOrder),
        new HL7ObrSegment(target.ObservationRequest));

    private static readonly Lazy<GeneralClinicalOrderOrderMapper> _lazy = new(() => new());
}
