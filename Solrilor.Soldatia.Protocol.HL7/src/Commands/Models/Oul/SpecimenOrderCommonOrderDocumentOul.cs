/*
 * Links a document's transcription header to the observation result that carries the document
 * body, for a common order within an OUL specimen order. Both parts are required constructor
 * arguments and are read-only afterwards.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;

public class SpecimenOrderCommonOrderDocumentOul
{
    /// <summary>
    /// Document body by the OBX segment
    /// </summary>
    public ObservationResult ObservationContainingDocument { get; }
    
    public TranscriptionDocumentHeader TranscriptionDocumentHeader { get; }

    public SpecimenOrderCommonOrderDocumentOul(ObservationResult observationContainingDocument, TranscriptionDocumentHeader transcriptionDocumentHeader)
    {
        ObservationContainingDocument = observationContainingDocument;
        TranscriptionDocumentHeader = transcriptionDocumentHeader;
    }
}
