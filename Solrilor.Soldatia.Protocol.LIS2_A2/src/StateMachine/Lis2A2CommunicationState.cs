/*
 * States of a conversation with a device. Idle is the default zero value, and most Sending states
 * match an outgoing message kind, plus device info.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.StateMachine;

public enum Lis2A2CommunicationState {
    Idle = 0,
    ReceiveWaiting = 1,
    SendingDeviceInfo = 2,
    SendingObservationRequest = 3,
    SendingEventRequest = 4,
    SendingTimeDirective = 5,
    WaitingOnServer = 6,
    SendingDeviceConfig = 7,
    SendingCommentList = 8,
    SendingOperatorList = 9,
    SendingPatientList = 10,
    SendingQcReagentList = 11,
    SendingReagentList = 12,
    SendingEndDirective = 13,
}
