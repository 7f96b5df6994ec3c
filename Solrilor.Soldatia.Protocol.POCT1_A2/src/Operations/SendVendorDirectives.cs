/*
 * Walks a fixed sequence of vendor directive steps at indices 0 to 8 and sends at most one
 * directive per incoming message. Index 0 has two loaders, telrivel and clear-operators, and each
 * later index has one. The position lives in the global state as CurrentDirectiveIndex. Each call
 * loads only the step at that position and skips past steps whose loader is absent or returns
 * null. It then stores the index of the step after the one it sends. When nothing is left the
 * exchange ends idle, an unexpected message is answered with ESC, and null ends abnormally.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

internal class SendVendorDirectives : Poct1A2Operation
{
    /// <summary>
    /// Loads run before the message type is checked, so even a message that will be answered with
    /// ESC triggers the loaders for the current step.
    /// </summary>
    public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message message, GlobalState globalState, PoctCommands commands)
    {
        // Indices 0 to 8 pick the next step to try; sending the index-0 telrivel directive or
        // the index-8 release sets it to 9, which matches no load below and so ends the sequence.
        ushort currentDirective = globalState.CurrentDirectiveIndex;

        //load telrivel
        var telrivelConfig = (currentDirective == 0 && commands.LoadTelrivelConfig != null)
            ? await commands.LoadTelrivelConfig!.Run()
            : null;


        //load sight
        var sightClearOperators = (currentDirective == 0 && commands.LoadSightClearOperators != null)
            ? await commands.LoadSightClearOperators!.Run()
            : null;
        // Index 0 counts as empty only when both of its loaders gave nothing. In that case the
        // cascade moves on to index 1 within this same call.
        if (telrivelConfig == null && sightClearOperators == null && currentDirective == 0) currentDirective++;

        // Each later step repeats the pattern: it loads only once the running index has reached
        // it, and a null result advances the index so the next step is tried at once. Example:
        // stored index 1 with no clear-results, reset-config or config data runs 1→2→3→4. If QCs
        // are then found, they are sent and 5 is stored.
        var sightClearAllResults = (currentDirective == 1 && commands.LoadSightClearResults != null)
            ? await commands.LoadSightClearResults!.Run()
            : null;
        if (sightClearAllResults == null && currentDirective == 1) currentDirective++;


        var sightResetConfig = (currentDirective == 2 && commands.LoadSightResetConfig != null)
            ? await commands.LoadSightResetConfig!.Run()
            : null;
        if (sightResetConfig == null && currentDirective == 2) currentDirective++;


        var sightConfig = (currentDirective == 3 && commands.LoadSightConfig != null)
            ? await commands.LoadSightConfig!.Run()
            : null;
        if (sightConfig == null && currentDirective == 3) currentDirective++;


        // The index stops advancing once a step yields data. So at most one load from index 1
        // onward is non-null per call, which lets the switch test each flag on its own.
        var sightQCs = (currentDirective == 4 && commands.LoadSightQCs != null)
            ? await commands.LoadSightQCs!.Run()
            : null;
        if (sightQCs == null && currentDirective == 4) currentDirective++;


        var sightResetRegerenceRanges = (currentDirective == 5 && commands.LoadSightResetRegerenceRanges != null)
            ? await commands.LoadSightResetRegerenceRanges!.Run()
            : null;
        if (sightResetRegerenceRanges == null && currentDirective == 5) currentDirective++;


        // Reference ranges follow their reset at index 5. When both are configured, the reset goes
        // out first and the ranges follow on the next ACK.
        var sightReferenceRanges = (currentDirective == 6 && commands.LoadSightReferenceRanges != null)
            ? await commands.LoadSightReferenceRanges!.Run()
            : null;
        if (sightReferenceRanges == null && currentDirective == 6) currentDirective++;


        // Lockout at 7 comes before the release at 8. Sending the release stores 9, the same end
        // value the telrivel directive stores.
        var sightLockoutWithReason = (currentDirective == 7 && commands.LoadSightLockoutWithReason != null)
            ? await commands.LoadSightLockoutWithReason!.Run()
            : null;
        if (sightLockoutWithReason == null && currentDirective == 7) currentDirective++;


        // No increment follows the last step, so a null here leaves every flag false. The local
        // index is never saved; only the value passed by the chosen arm is stored. The last four
        // flags sit in a nested tuple, so their arms match on inner positions of the eighth
        // element. Each directive arm accepts NextAction, AckR01 and EscR01 alike, so a peer ESC
        // does not stop the sequence. A stored index of 9 or above loads nothing and reaches the
        // catch-all arm, which ends idle.
        var sightReleaseVendorLockout = (currentDirective == 8 && commands.LoadSightReleaseVendorLockout != null)
            ? await commands.LoadSightReleaseVendorLockout!.Run()
            : null;

        // Arms are tried top to bottom, so order sets priority: at index 0 telrivel wins over
        // the clear-operators directive, and the latter is never sent in that call. The stored
        // index is the step to resume at, which is why the clear-operators arm stores 1 and not 0.
        return (message, telrivelConfig != null, sightClearOperators != null, sightClearAllResults != null, sightResetConfig != null, sightConfig != null, sightQCs != null, (sightResetRegerenceRanges != null, sightReferenceRanges != null, sightLockoutWithReason != null, sightReleaseVendorLockout != null)) switch
        {
            (NextAction, true, _, _, _, _, _, _) or
            (AckR01, true, _, _, _, _, _, _) or
            (EscR01, true, _, _, _, _, _, _) => new ResponseResult(SendVendorDirectives, TelrivelResponses.GetTelrivelDirective(telrivelConfig!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(9)),

            (NextAction, _, true, _, _, _, _, _) or
            (AckR01, _, true, _, _, _, _, _) or
            (EscR01, _, true, _, _, _, _, _) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightClearOperators!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(1)),

            (NextAction, _, _, true, _, _, _, _) or
            (AckR01, _, _, true, _, _, _, _) or
            (EscR01, _, _, true, _, _, _, _) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightClearAllResults!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(2)),

            (NextAction, _, _, _, true, _, _, _) or
            (AckR01, _, _, _, true, _, _, _) or
            (EscR01, _, _, _, true, _, _, _) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightResetConfig!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(3)),

            (NextAction, _, _, _, _, true, _, _) or
            (AckR01, _, _, _, _, true, _, _) or
            (EscR01, _, _, _, _, true, _, _) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightConfig!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(4)),

            (NextAction, _, _, _, _, _, true, _) or
            (AckR01, _, _, _, _, _, true, _) or
            (EscR01, _, _, _, _, _, true, _) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightQCs!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(5)),

            (NextAction, _, _, _, _, _, _, (true, _, _, _)) or
            (AckR01, _, _, _, _, _, _, (true, _, _, _)) or
            (EscR01, _, _, _, _, _, _, (true, _, _, _)) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightResetRegerenceRanges!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(6)),

            (NextAction, _, _, _, _, _, _, (_, true, _, _)) or
            (AckR01, _, _, _, _, _, _, (_, true, _, _)) or
            (EscR01, _, _, _, _, _, _, (_, true, _, _)) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightReferenceRanges!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(7)),

            (NextAction, _, _, _, _, _, _, (_, _, true, _)) or
            (AckR01, _, _, _, _, _, _, (_, _, true, _)) or
            (EscR01, _, _, _, _, _, _, (_, _, true, _)) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightLockoutWithReason!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(8)),

            (NextAction, _, _, _, _, _, _, (_, _, _, true)) or
            (AckR01, _, _, _, _, _, _, (_, _, _, true)) or
            (EscR01, _, _, _, _, _, _, (_, _, _, true)) => new ResponseResult(SendVendorDirectives, SightResponses.GetSightDirective(sightReleaseVendorLockout!, globalState, commands.LoadCurrentDateTime()), globalState.SendAndSetDirectiveIndex(9)),

            (NextAction or AckR01 or EscR01, _, _, _, _, _, _, _) => new ResponseResult(Poct1A2Operation.Idle, Poct1A2Message.Empty, globalState.EndAndDirectivesNotNeeded()),
            (not null, _, _, _, _, _, _, _) => new ResponseResult(Poct1A2Operation.Idle, Responses.GetEsc(message, globalState, commands.LoadCurrentDateTime(), PoctEscapeDetail.OtherReason), globalState.EndAndDirectivesNotNeeded()),
            _ => new ResponseResult(Poct1A2Operation.AbnormalTermination, Poct1A2Message.Empty, globalState.AbnormalTermination())
        };


    }
}
