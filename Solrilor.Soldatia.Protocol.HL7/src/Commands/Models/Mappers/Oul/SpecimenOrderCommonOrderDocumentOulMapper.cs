/*
 * Converts an order document pair, an OBX observation and a TXA transcription header, between
 * segments and the SpecimenOrderCommonOrderDocumentOul model. SpecimenOrderCommonOrderOulMapper
 * uses it for OrderDocument. Null maps to null in both directions, so an absent document passes
 * through.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

internal class SpecimenOrderCommonOrderDocumentOulMapper :
    IMap<SpecimenOrderCommonOrderDocumentOul, OulSpecimenOrderCommonOrderDocument>,
    IMap<OulSpecimenOrderCommonOrderDocument, SpecimenOrderCommonOrderDocumentOul>
{
    static readonly Lazy<SpecimenOrderCommonOrderDocumentOulMapper> _lazy =
        new(() => new SpecimenOrderCommonOrderDocumentOulMapper());

    public static SpecimenOrderCommonOrderDocumentOulMapper Instance => _lazy.Value;

    public SpecimenOrderCommonOrderDocumentOul? Map(OulSpecimenOrderCommonOrderDocument? target)
    {
        if (target == null)
        {
            return null;
        }
        // Both segments are read with no null check, so a document must carry OBX and TXA
        // together.
        return new SpecimenOrderCommonOrderDocumentOul(
            target.ObservationContainingDocument.Value,
            target.TranscriptionDocumentHeader.Value
        );
    }

    public OulSpecimenOrderCommonOrderDocument? Map(SpecimenOrderCommonOrderDocumentOul target)
    {
        if (target == null)
        {
            return null;
        }
        // Both segments are always created; neither part is optional on this side.
        return new OulSpecimenOrderCommonOrderDocument(
            new HL7ObxSegment(target.ObservationContainingDocument),
            new HL7TxaSegment(target.TranscriptionDocumentHeader)
        );
    }
}
