/*
 * Declares a type derived from EventAction that adds no members.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

public class PoctLock : EventAction
{
}
