/*
 * Converts one ORM order's detail group, an observation request plus its comments, between message
 * helper and model form. Both directions return null for null input, so a caller can pass an
 * absent detail group straight through.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orm;

internal class GeneralOrderOrderDetailsMapper : IMap<GeneralOrderOrderDetails, OrmOrderDetails>, IMap<OrmOrderDetails, GeneralOrderOrderDetails>
{
    private static readonly Lazy<GeneralOrderOrderDetailsMapper> _lazy = new(() => new GeneralOrderOrderDetailsMapper());

    public static GeneralOrderOrderDetailsMapper Instance => _lazy.Value;

    public GeneralOrderOrderDetails Map(OrmOrderDetails target)
    {
        if (target == null) return null!;
        // Comments with a null Value are skipped, and a null Comments list yields null rather than
        // an empty list.
        var notes = target.Comments?.Where(r => r.Value != null).Select(r => r.Value).Cast<NotesAndComments>().ToList();
        // The OBR value is required; a null Value aborts the whole mapping with ArgumentException.
        return new GeneralOrderOrderDetails(target.ObservationRequest.Value ?? throw new ArgumentException("Segment ObservationRequest value cannot be null")) { Comments = notes };
    }

    public OrmOrderDetails Map(GeneralOrderOrderDetails target)
    {
        if (target == null) return null!;
        var notes = target.Comments?.Where(r => r != null).Select(r => new HL7NteSegment(r)).ToList();
        return new OrmOrderDetails(
            new HL7ObrSegment(target.ObservationRequest ?? throw new ArgumentException("Field ObservationRequest value cannot be null")), notes);
    }
}
