/*
 * Carries the fields of one acknowledgment; apart from the two constructor values, each member is
 * init-only and stays null when an object initializer leaves it out.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// MSA: the acknowledgment code and the acknowledged control id are fixed at construction.
/// </summary>
public class MessageAcknowledgment
{
    public Constants.MessageStatus AcknowledgmentCode { get; }
    public string MessageControlId { get; }
    public string TextMessage { get; init; }
    /// <summary>
    /// Nullable, so an absent number stays distinct from zero.
    /// </summary>
    public int? ExpectedSequenceNumber { get; init; }
    public string DelayedAcknowledgmentType { get; init; }
    public string ErrorCondition { get; init; }
    public int? MessageWaitingNumber { get; init; }
    public string MessageWaitingPriority { get; init; }

    public MessageAcknowledgment(Constants.MessageStatus acknowledgmentCode, string messageControlId)
        => (AcknowledgmentCode, MessageControlId) = (acknowledgmentCode, messageControlId);
}
