/*
 * Empty request model; its constructor takes and stores nothing.
 */
namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

public class NewConfigRequest
{
    public NewConfigRequest()
    {
    }
}
