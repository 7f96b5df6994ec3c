/*
 * Sends a patient's order list one entry per message, stopping when the list runs out. On
 * NextAction, an empty list in the global state is filled from the loader if one is configured.
 * After each send, the list is stored back into the state, so the next ACK resumes from it. The
 * exchange ends with EOT after the last ACK, or quietly on ESC or when there is nothing to send.
 * Any other message gets ESC, and null ends abnormally.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using System;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations.OslerOrigin;

internal class SendOslerOrders : Poct1A2Operation
{
    public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
    {

        var oslerOrderList = globalState.OslerOrderList;
        // The load runs only at the start and only when the state holds nothing. If no entry ends
        // up being sent, the loaded list is dropped, because EndAndOslerOrdersNotNeeded is called
        // without it.
        if (message is NextAction && oslerOrderList.IsEmpty && commands.LoadOslerOriginOrderListForPatient != null)
        {
            oslerOrderList = await commands.LoadOslerOriginOrderListForPatient!.Run();
        }

        // Both flags are read here, before any TakeNext in the arms, so they describe the list as
        // it stood on entry. Example: with two entries left, an ACK sends one as OLR02 and the
        // next ACK sends the last. The ACK after that finds the stored list empty and sends EOT.
        var isEmpty = oslerOrderList.IsEmpty;
        var needClear = oslerOrderList.ClearListNeeded;

        // A needed clear is checked first so the first entry goes out as OLR01; later entries go
        // as OLR02. The list is written back after TakeNext so the next ACK continues from the
        // following entry. A NextAction with an empty list and no clear ends the exchange without
        // sending anything.
        return message switch
        {
            NextAction when needClear => new ResponseResult(SendOslerOrders, StateManagement.OslerOriginResponses.GetOLR01(globalState, commands.LoadCurrentDateTime(), oslerOrderList.Patient, oslerOrderList.TakeNext()), globalState.SendAndContinueWithOslerOrderListSet(oslerOrderList)),
            NextAction when !isEmpty => new ResponseResult(SendOslerOrders, OslerOriginResponses.GetOLR02(globalState, commands.LoadCurrentDateTime(), oslerOrderList.Patient, oslerOrderList.TakeNext()), globalState.SendAndContinueWithOslerOrderListSet(oslerOrderList)),
            NextAction => new ResponseResult(Idle, Poct1A2Message.Empty, globalState.EndAndOslerOrdersNotNeeded()),

            AckR01 when !isEmpty => new ResponseResult(SendOslerOrders, OslerOriginResponses.GetOLR02(globalState, commands.LoadCurrentDateTime(), oslerOrderList.Patient, oslerOrderList.TakeNext()), globalState.SendAndContinueWithOslerOrderListSet(oslerOrderList)),
            AckR01 when isEmpty => new ResponseResult(Idle, Responses.GetEot(globalState, "OSLER.ORIGIN.OL_LST", commands.LoadCurrentDateTime()), globalState.EndAndOslerOrdersNotNeeded()),

            EscR01 => new ResponseResult(Idle, Poct1A2Message.Empty, globalState.EndAndOslerOrdersNotNeeded()),
            not null => new ResponseResult(Idle, Responses.GetEsc(message, globalState, commands.LoadCurrentDateTime(), PoctEscapeDetail.OtherReason), globalState.EndAndOslerOrdersNotNeeded()),
            _ => new ResponseResult(AbnormalTermination, Poct1A2Message.Empty, globalState.AbnormalTermination())
        };

    }
}
