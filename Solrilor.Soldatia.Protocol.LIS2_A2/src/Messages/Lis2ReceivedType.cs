/*
 * Classifies what was received: the ACK, NAK, ENQ or EOT control codes, a partial message, or a
 * completed record kind. Unknown is the default.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Messages;

public enum Lis2ReceivedType {
    Unknown = 0,
    ACK = 1,
    NAK = 2,
    ENQ = 3,
    EOT = 4,
    PartOfMessage = 5,
    Observations = 6,
    Events = 7,
    DeviceStatus = 8,
    DeviceConfigReady = 9,
    CommentListReady = 10,
    PatientListReady = 11,
    OperatorListReady = 12,
    QCReagentReady = 13,
    ReagentReady = 14,
}
