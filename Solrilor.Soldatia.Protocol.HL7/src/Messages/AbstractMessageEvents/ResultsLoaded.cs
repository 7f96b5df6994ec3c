using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Carries unsolicited observations and a callback to run when results are sent.
/// </summary>
public class ResultsLoaded : AbstractMessageEventBase
{
    public UnsolicitedObservation UnsolicitedObservations { get; }

    public Func<Task> ResultsSentCallback { get; }


    public ResultsLoaded(UnsolicitedObservation unsolicitedObservations, Func<Task> resultsSentCallback)
    {
        UnsolicitedObservations = unsolicitedObservations;
        ResultsSentCallback = resultsSentCallback;
    }
}
