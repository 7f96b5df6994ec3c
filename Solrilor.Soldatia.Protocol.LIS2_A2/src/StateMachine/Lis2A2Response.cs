/*
 * Turns one received item into a reply command, a next state and an action: the constructor hands
 * its inputs to GetState, which tests state and received-type pairs through IsValue in a fixed
 * order and returns at the first match. The caller's data enumerator is shared state, and each ACK
 * in a sending state moves it on by exactly one frame. When the enumerator runs dry, the step ends
 * the transfer with EOT or EOT_ENQ and names the next action. Receiving happens in ReceiveWaiting,
 * and the device's message type decides which request goes out next. After a time directive the
 * exchange either ends or goes through WaitingOnServer and the lists in turn.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.LIS2_A2.Messages;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.StateMachine;

/// <summary>
/// Computes the reply command, the next state and the action for one received item in one step.
/// </summary>
public struct Lis2A2Response
{
    /// <summary>
    /// The enumerator must already hold the frames for the current state's payload, because an ACK
    /// here sends its next element directly.
    /// </summary>
    public Lis2A2Response(
        Lis2A2CommunicationState currentState,
        Lis2ReceivedType receive,
        IEnumerator<byte[]> dataEnumerator,
        Lis2A2Options options,
        bool conversationTerminated)
    {
        // GetState may call MoveNext on the enumerator, so building two responses for the same ACK
        // would skip a frame.
        var outcome = GetState(currentState, receive, dataEnumerator, options, conversationTerminated);
        ProtocolCommand = outcome.ProtocolCommand;
        NextState = outcome.NextState;
        Action = outcome.Action;
    }

    /// <summary>
    /// Transitions are checked in order and the first match wins; any pair not listed falls through
    /// to NoCommand and resets to Idle.
    /// </summary>
    private static (ProtocolCommand ProtocolCommand, Lis2A2CommunicationState NextState, Lis2A2Actions Action) GetState(
        Lis2A2CommunicationState currentState,
        Lis2ReceivedType received, IEnumerator<byte[]> dataEnumerator, Lis2A2Options options,
        bool conversationTerminated)
    {
        // The pair is built once so that every IsValue check compares against the same state and
        // type.
        var transition = (State: currentState, Type: received);

        // Receiving never touches the enumerator; only the ACK branches read it.
        if (IsValue(transition, Lis2A2CommunicationState.Idle, Lis2ReceivedType.ENQ))
            return (ProtocolCommand.ACK,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);

        if (IsValue(transition, Lis2A2CommunicationState.Idle, Lis2ReceivedType.ACK))
        {
            // In Idle an ACK sends the next queued frame and stays Idle; an exhausted enumerator
            // ends the send with EOT.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current),
                    currentState,
                    Lis2A2Actions.None);
            // With two frames queued, three ACKs in Idle give frame one, frame two, then EOT, and
            // the state stays Idle throughout.
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.Idle,
                Lis2A2Actions.None);
        }

        // A repeated ENQ while receiving is acknowledged again without changing state.
        if (IsValue(transition, Lis2A2CommunicationState.ReceiveWaiting, Lis2ReceivedType.ENQ))
        {
            return (
                ProtocolCommand.ACK,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);
        }
        
        // Each message frame is acknowledged and the state does not change, so frames keep
        // arriving until a classified type such as Observations or Events shows up.
        if (IsValue(transition, Lis2A2CommunicationState.ReceiveWaiting, Lis2ReceivedType.PartOfMessage))
        {
            return (
                ProtocolCommand.ACK,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);
        }

        // A status message makes us bid for the line with ENQ and queue an observation request.
        if (IsValue(transition, Lis2A2CommunicationState.ReceiveWaiting, Lis2ReceivedType.DeviceStatus))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingDeviceInfo, Lis2A2Actions.RequestObservations);

        // EventRequest picks between requesting events and requesting observations after
        // observations arrive.
        if (IsValue(transition, Lis2A2CommunicationState.ReceiveWaiting, Lis2ReceivedType.Observations))
        {
            // For example, with EventRequest true the reply is ENQ, the state becomes
            // SendingEventRequest and the action is RequestEvents; with it false the state becomes
            // SendingObservationRequest and the action is RequestObservations.
            return (
                ProtocolCommand.ENQ,
                options.EventRequest
                    ? Lis2A2CommunicationState.SendingEventRequest
                    : Lis2A2CommunicationState.SendingObservationRequest,
                options.EventRequest ? Lis2A2Actions.RequestEvents : Lis2A2Actions.RequestObservations);
        }

        // Events received lead to sending a time directive.
        if(IsValue(transition, Lis2A2CommunicationState.ReceiveWaiting, Lis2ReceivedType.Events))
        {
            // This is the only shown route into SendingTimeDirective, and so the only way the list
            // sequence under WaitingOnServer can begin.
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingTimeDirective,
                Lis2A2Actions.SetTimeDirective);
        }

        // After the first frame the state moves to SendingObservationRequest, so later ACKs follow
        // that branch; with no data it returns to receiving.
        if (IsValue(transition, Lis2A2CommunicationState.SendingDeviceInfo, Lis2ReceivedType.ACK))
        {
            // If the enumerator is empty on the first ACK, no frame is sent and the reply is EOT
            // with a return to ReceiveWaiting.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current),
                    Lis2A2CommunicationState.SendingObservationRequest,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);
        }

        // Each ACK sends one request frame; the closing EOT hands the line back and waits in
        // ReceiveWaiting for the device's answer.
        if (IsValue(transition, Lis2A2CommunicationState.SendingObservationRequest, Lis2ReceivedType.ACK))
        {
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingObservationRequest,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);
        }

        // This works like the observation request, but the state stays SendingEventRequest until
        // the frames run out.
        if (IsValue(transition, Lis2A2CommunicationState.SendingEventRequest, Lis2ReceivedType.ACK))
        {
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current),
                    Lis2A2CommunicationState.SendingEventRequest,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.ReceiveWaiting,
                Lis2A2Actions.None);
        }

        // Once the directive frames run out, conversationTerminated chooses between ending with
        // the end directive and starting the configuration sequence.
        if(IsValue(transition, Lis2A2CommunicationState.SendingTimeDirective, Lis2ReceivedType.ACK))
        {
            if(dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current),
                    Lis2A2CommunicationState.SendingTimeDirective,
                    Lis2A2Actions.None);
            // conversationTerminated is read only here; every other branch ignores it.
            if(conversationTerminated)
                return (ProtocolCommand.EOT_ENQ,
                    Lis2A2CommunicationState.SendingEndDirective,
                    Lis2A2Actions.SetDirectiveEnd);
            // EOT gives up the line, and no new ENQ is sent until one of the Ready types arrives
            // in WaitingOnServer.
            return (ProtocolCommand.EOT, 
                    Lis2A2CommunicationState.WaitingOnServer, 
                    Lis2A2Actions.SetDeviceConfig);
        }

        // ACKs while waiting on the server are absorbed without reply.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.ACK))
            return (ProtocolCommand.NoCommand, Lis2A2CommunicationState.WaitingOnServer, Lis2A2Actions.None);

        // Every Ready type is accepted in WaitingOnServer whatever action came before, so the list
        // sent next follows the type that arrives, not the order of the actions.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.DeviceConfigReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingDeviceConfig, Lis2A2Actions.None);
        
        // The comment list is bid for with ENQ; its frames go out only after the device's ACK
        // reaches SendingCommentList.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.CommentListReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingCommentList, Lis2A2Actions.None);

        // The operator list is likewise bid for with ENQ, and the next ACK starts its frames.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.OperatorListReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingOperatorList, Lis2A2Actions.None);

        // The patient list is started the same way: an ENQ now, frames on the following ACKs.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.PatientListReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingPatientList, Lis2A2Actions.None);

        // The Qc spelling of the state and the QC spelling of the type refer to the same QC
        // reagent list.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.QCReagentReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingQcReagentList, Lis2A2Actions.None);

        // The reagent list is the last in the chain; once it is sent, the end directive follows.
        if (IsValue(transition, Lis2A2CommunicationState.WaitingOnServer, Lis2ReceivedType.ReagentReady))
            return (
                ProtocolCommand.ENQ,
                Lis2A2CommunicationState.SendingReagentList, Lis2A2Actions.None);

        // Each list ends with EOT and queues the next one: config, comments, operators, patients,
        // QC reagents, reagents, then the end directive.
        if (IsValue(transition, Lis2A2CommunicationState.SendingDeviceConfig, Lis2ReceivedType.ACK))
        {
            // The device configuration frames go out first; the EOT step returns SetCommentList to
            // start the comment list.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingDeviceConfig,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.WaitingOnServer,
                Lis2A2Actions.SetCommentList);
        }

        if (IsValue(transition, Lis2A2CommunicationState.SendingCommentList, Lis2ReceivedType.ACK))
        {
            // Once the comment frames are used up, the EOT step names SetOperatorList as the next
            // action.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingCommentList,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.WaitingOnServer,
                Lis2A2Actions.SetOperatorList);
        }

        if (IsValue(transition, Lis2A2CommunicationState.SendingOperatorList, Lis2ReceivedType.ACK))
        {
            // Once the operator frames are used up, the EOT step names SetPatientsList.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingOperatorList,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.WaitingOnServer,
                Lis2A2Actions.SetPatientsList);
        }

        if (IsValue(transition, Lis2A2CommunicationState.SendingPatientList, Lis2ReceivedType.ACK))
        {
            // Once the patient frames are used up, the EOT step names SetQCReagentList.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingPatientList,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.WaitingOnServer,
                Lis2A2Actions.SetQCReagentList);
        }

        if (IsValue(transition, Lis2A2CommunicationState.SendingQcReagentList, Lis2ReceivedType.ACK))
        {
            // Once the QC reagent frames are used up, the EOT step names SetReagentList.
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingQcReagentList,
                    Lis2A2Actions.None);
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.WaitingOnServer,
                Lis2A2Actions.SetReagentList);
        }

        if (IsValue(transition, Lis2A2CommunicationState.SendingReagentList, Lis2ReceivedType.ACK))
        {
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingReagentList,
                    Lis2A2Actions.None);
            // EOT_ENQ ends this transfer and opens the next in one step, so the end directive
            // follows without waiting.
            return (ProtocolCommand.EOT_ENQ,
                Lis2A2CommunicationState.SendingEndDirective,
                Lis2A2Actions.SetDirectiveEnd);
        }

        // Both routes reach SendingEndDirective: the terminated time directive and the end of the
        // reagent list.
        if (IsValue(transition, Lis2A2CommunicationState.SendingEndDirective, Lis2ReceivedType.ACK))
        {
            if (dataEnumerator.MoveNext())
                return (
                    new ProtocolCommand(dataEnumerator.Current), Lis2A2CommunicationState.SendingEndDirective,
                    Lis2A2Actions.None);
            
            // After the end directive the exchange goes back to Idle.
            return (ProtocolCommand.EOT,
                Lis2A2CommunicationState.Idle,
                Lis2A2Actions.None);
        }

        // Unmatched combinations send nothing and reset to Idle.
        return (ProtocolCommand.NoCommand, Lis2A2CommunicationState.Idle, Lis2A2Actions.None);
    }

    /// <summary>
    /// True only when both the state and the received type match.
    /// </summary>
    private static bool IsValue(
        (Lis2A2CommunicationState State, Lis2ReceivedType Type) transition, Lis2A2CommunicationState state,
        Lis2ReceivedType type)
    {
        // A match on state alone is not enough, so an ENQ received while in SendingDeviceInfo
        // matches nothing and falls through to the reset to Idle.
        return transition.State == state && transition.Type == type;
    }

    /// <summary>
    /// These three fields are set once in the constructor from GetState's tuple and cannot change
    /// afterwards.
    /// </summary>
    public readonly ProtocolCommand ProtocolCommand;
    /// <summary>
    /// NextState is the state to use for the next received item; this struct does not store it
    /// anywhere else.
    /// </summary>
    public readonly Lis2A2CommunicationState NextState;
    /// <summary>
    /// Action is None on every frame-sending step and set only when a step opens or closes a
    /// transfer.
    /// </summary>
    public readonly Lis2A2Actions Action;
}
