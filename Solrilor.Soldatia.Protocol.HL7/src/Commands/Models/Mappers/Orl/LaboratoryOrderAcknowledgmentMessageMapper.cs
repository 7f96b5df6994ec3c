/*
 * Converts an ORL laboratory order acknowledgment between its HL7 message form and its command
 * model, in both directions. Reading unwraps the Value of the MSH and MSA segments and of each ERR
 * and NTE segment, and writing wraps each model part in a new segment of the matching type. The
 * response group goes through the shared ResponseOrlMapper both ways. A null Errors or notes list
 * stays null rather than becoming empty.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orl;

internal class LaboratoryOrderAcknowledgmentMessageMapper : IMap<Commands.Models.Orl.LaboratoryOrderAcknowledgmentMessage, HL7OrlMessage>, IMap<HL7OrlMessage, Commands.Models.Orl.LaboratoryOrderAcknowledgmentMessage>
{
    /// <summary>
    /// Creates the single instance on the first read of Instance; a Lazy built from a factory is
    /// thread-safe by default, so concurrent first calls share one mapper.
    /// </summary>
    private static readonly Lazy<LaboratoryOrderAcknowledgmentMessageMapper> _lazy = new(() => new LaboratoryOrderAcknowledgmentMessageMapper());

    private static readonly ResponseOrlMapper _responseOrlMapper = ResponseOrlMapper.Instance;

    public static LaboratoryOrderAcknowledgmentMessageMapper Instance => _lazy.Value;

    public Commands.Models.Orl.LaboratoryOrderAcknowledgmentMessage Map(HL7OrlMessage target)
    {
        var acknowledgmentMessage = new Commands.Models.Orl.LaboratoryOrderAcknowledgmentMessage(target.Header.Value, target.MessageAcknowledgment.Value)
        {
            Errors = target.Errors?.Select(e => e.Value).ToList(),
            NotesAndCommentsForHeader = target.NotesAndCommentsForHeader?.Select(n => n.Value).ToList(),
        };
        
        acknowledgmentMessage.Response = _responseOrlMapper.Map(target.Response);

        return acknowledgmentMessage;
    }
    
    public HL7OrlMessage Map(Commands.Models.Orl.LaboratoryOrderAcknowledgmentMessage target)
    {
        return new HL7OrlMessage(new HL7MshSegment(target.Header), new HL7MsaSegment(target.MessageAcknowledgment))
        {
            Errors = target.Errors?.ConvertAll(e => new HL7ErrSegment(e)),
            NotesAndCommentsForHeader = target.NotesAndCommentsForHeader?.ConvertAll(n => new HL7NteSegment(n)),
            Response = _responseOrlMapper.Map(target.Response)
        };
    }
}
