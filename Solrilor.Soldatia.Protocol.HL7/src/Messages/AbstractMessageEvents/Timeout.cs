namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents
{
    /// <summary>
    /// An event with no payload beyond the base.
    /// </summary>
    internal class Timeout : AbstractMessageEventBase
    {
        public Timeout(){}
    }
}
