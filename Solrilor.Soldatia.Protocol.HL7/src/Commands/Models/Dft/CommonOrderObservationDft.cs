/*
 * Holds one observation result plus optional notes, which are null rather than empty unless an
 * initializer supplies them.
 */
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class CommonOrderObservationDft
{
    public ObservationResult Result { get; }
    public List<NotesAndComments>? NotesAndCommentsForResult { get; init; }

    public CommonOrderObservationDft(ObservationResult result)
    {
        Result = result;
    }
}
