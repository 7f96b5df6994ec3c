using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Carries a general order model and a callback to run when results are sent.
/// </summary>
public class GeneralOrderMessageLoaded : AbstractMessageEventBase
{
    public GeneralOrder OrmMessageModel { get; }

    public Func<Task> ResultsSentCallback { get; }


    public GeneralOrderMessageLoaded(GeneralOrder ormMessageModel, Func<Task> resultsSentCallback)
    {
        OrmMessageModel = ormMessageModel;
        ResultsSentCallback = resultsSentCallback;
    }
}
