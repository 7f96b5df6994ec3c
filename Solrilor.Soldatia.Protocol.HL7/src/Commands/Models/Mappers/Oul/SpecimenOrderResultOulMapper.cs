/*
 * Converts one OUL observation result, an OBX segment with optional NTE notes, between message
 * helper and model form in both directions.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

internal class SpecimenOrderResultOulMapper : IMap<SpecimenOrderResultOul, OulSpecimenOrderResult>, IMap<OulSpecimenOrderResult, SpecimenOrderResultOul>
{
    private static readonly Lazy<SpecimenOrderResultOulMapper> _lazy = new(() => new SpecimenOrderResultOulMapper());

    public static SpecimenOrderResultOulMapper Instance => _lazy.Value;

    public SpecimenOrderResultOul Map(OulSpecimenOrderResult target)
    {
        // Reading takes the OBX Value as is and unwraps each note; a null notes list stays null.
        return new SpecimenOrderResultOul(target.ObservationResult.Value)
        {
            NotesAndComments = target.NotesAndComments?.Select(n => n.Value).ToList()
        };
    }

    public OulSpecimenOrderResult Map(SpecimenOrderResultOul target)
    {
        // Writing wraps the model observation in a new OBX segment and each note in its own NTE
        // segment, keeping their order.
        return new OulSpecimenOrderResult(new HL7ObxSegment(target.ObservationResult))
        {
            NotesAndComments = target.NotesAndComments?.ConvertAll(n => new HL7NteSegment(n))
        };
    }
}
