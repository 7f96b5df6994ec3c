/*
 * Runs one step of an order-list request exchange. It picks the next operation, the outgoing
 * message and the updated state from the incoming message and from the flag saying whether an
 * order-list query is wanted. An incoming OslerOriginOLIDR01 first has its patient id saved as a
 * query through the commands. Only then is the reply chosen. An EOT or ESC from the peer hands
 * control to SendOslerOrders.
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

internal class RequestOslerOrdersPatientId : Poct1A2Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
    {

        // The save is awaited before the reply is built, so the query is stored before the ACK
        // goes out. A missing Pt or PtPatientId leaves PID null, and that query is still saved.
        if (message is OslerOriginOLIDR01 idResponse)
        {
            var query = new PoctOslerOriginOrderListPatientId
            {
                Patient = new PoctPatient
                {
                    PID = idResponse.Pt?.PtPatientId?.V
                }
            };
            await commands.SaveOslerOriginOrderListForPatientQuery.Run(query);
        }


        // The flag only matters for NextAction: false ends quietly, and true sends a REQ tagged
        // ROLID and stays here for the ACK. Any other non-null message gets ESC and goes idle. A
        // null message matches no typed arm and reaches AbnormalTermination with the state
        // unchanged.
        return (message, globalState.NeedRequestOslerOrdersForPatientQuery) switch
        {
            (NextAction, false) => new ResponseResult(Idle, Poct1A2Message.Empty, globalState.End()),
            (NextAction, true) => new ResponseResult(RequestOslerOrdersPatientId, Responses.GetReq(globalState, commands.LoadCurrentDateTime(), "ROLID"), globalState.SendAndContinue()),
            (AckR01, _) => new ResponseResult(RequestOslerOrdersPatientId, Responses.GetEot(globalState, "REQ", commands.LoadCurrentDateTime()), globalState.SendAndContinue()),

            (OslerOriginOLIDR01, _) => new ResponseResult(RequestOslerOrdersPatientId, Responses.GetAck(message, globalState, commands.LoadCurrentDateTime(), message.ValidationResult), globalState.SendAndContinue()),

            (EotR01 or EscR01, _) => new ResponseResult(SendOslerOrders, Poct1A2Message.Empty, globalState.EndAndOslerOrderListQueryRequested()),
            (not null, _) => new ResponseResult(Idle, Responses.GetEsc(message, globalState, commands.LoadCurrentDateTime(), PoctEscapeDetail.OtherReason), globalState.EndAndOslerOrderListQueryRequested()),
            _ => new ResponseResult(AbnormalTermination, Poct1A2Message.Empty, globalState)
        };

    }
}
