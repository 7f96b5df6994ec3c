/*
 * Contract for a type that yields a ProtocolOutput via GetOutput.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

internal interface IRequestable
{
    public ProtocolOutput GetOutput();
}
