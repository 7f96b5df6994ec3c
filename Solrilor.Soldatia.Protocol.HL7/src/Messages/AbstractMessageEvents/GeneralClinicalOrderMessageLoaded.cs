using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Carries a general clinical order model and a callback to run when results are sent.
/// </summary>
public class GeneralClinicalOrderMessageLoaded : AbstractMessageEventBase
{
    public GeneralClinicalOrder OmgMessageModel { get; }

    public Func<Task> ResultsSentCallback { get; }


    public GeneralClinicalOrderMessageLoaded(GeneralClinicalOrder omgMessageModel, Func<Task> resultsSentCallback)
    {
        OmgMessageModel = omgMessageModel;
        ResultsSentCallback = resultsSentCallback;
    }
}
