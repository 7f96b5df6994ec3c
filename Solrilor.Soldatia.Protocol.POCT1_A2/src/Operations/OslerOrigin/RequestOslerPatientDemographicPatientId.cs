/*
 * Runs one step of a patient-demographics request exchange. It picks the next operation, the
 * outgoing message and the updated state from the incoming message and from the flag saying
 * whether a demographics query is wanted. An incoming OslerOriginPDIDR01 first has its patient id
 * saved as a demographics query through the commands. Only then is the reply chosen. An EOT or ESC
 * from the peer hands control to SendPatients.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.OslerOrigin;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations.OslerOrigin;

internal class RequestOslerPatientDemographicPatientId : Poct1A2Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
    {

        // Saving is awaited before the ACK is chosen, so the query is in place before the reply
        // goes out. A missing Pt or PtPatientId yields a null PID, and that query is still saved.
        if (message is OslerOriginPDIDR01 idResponse)
        {
            var query = new PoctOslerOriginPatientDemographicPatientId
            {
                Patient = new PoctPatient
                {
                    PID = idResponse.Pt?.PtPatientId?.V
                }
            };
            await commands.SaveOslerOriginPatientDemographicsQuery.Run(query);
        }

        // Only NextAction reads the flag: false ends at once, and true sends a REQ tagged RPDID
        // and waits here for the ACK. Unexpected non-null messages get ESC and go idle, still
        // marking the query as requested. A null message reaches AbnormalTermination with the
        // state unchanged.
        return (message, globalState.NeedRequestOslerPatientDemographicsQuery) switch
        {
            (NextAction, false) => new ResponseResult(Idle, Poct1A2Message.Empty, globalState.End()),
            (NextAction, true) => new ResponseResult(RequestOslerPatientDemographicPatientId, Responses.GetReq(globalState, commands.LoadCurrentDateTime(), "RPDID"), globalState.SendAndContinue()),
            (AckR01, _) => new ResponseResult(RequestOslerPatientDemographicPatientId, Responses.GetEot(globalState, "REQ", commands.LoadCurrentDateTime()), globalState.SendAndContinue()),

            (OslerOriginPDIDR01, _) => new ResponseResult(RequestOslerPatientDemographicPatientId, Responses.GetAck(message, globalState, commands.LoadCurrentDateTime(), message.ValidationResult), globalState.SendAndContinue()),

            (EotR01 or EscR01, _) => new ResponseResult(SendPatients, Poct1A2Message.Empty, globalState.EndAndOslerPatientDemographicsQueryRequested()),
            (not null, _) => new ResponseResult(Idle, Responses.GetEsc(message, globalState, commands.LoadCurrentDateTime(), PoctEscapeDetail.OtherReason), globalState.EndAndOslerPatientDemographicsQueryRequested()),
            _ => new ResponseResult(AbnormalTermination, Poct1A2Message.Empty, globalState)
        };

    }
}
