using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dsr;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents
{
    /// <summary>
    /// Carries a display response that holds samples, and it has no callback.
    /// </summary>
    internal class SamplesLoaded : AbstractMessageEventBase
    {
        public DisplayResponseMessage Samples { get; }

        public SamplesLoaded(DisplayResponseMessage samples)
        {
            Samples = samples;
        }
    }
}
