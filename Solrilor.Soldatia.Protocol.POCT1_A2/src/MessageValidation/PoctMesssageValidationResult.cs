namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;

/// <summary>
/// Outcome of validating a received message: the error code and the note text an "AE"
/// acknowledgement carries.
/// </summary>
public class PoctMesssageValidationResult
{
    public static PoctMesssageValidationResult Success { get; } = new(PoctErrorAcknowledgementDetail.MessageAccepted, string.Empty);

    public (PoctErrorAcknowledgementDetail, string) Error { get; }

    public bool Failed => Error.Item1 != PoctErrorAcknowledgementDetail.MessageAccepted;

    public PoctMesssageValidationResult(PoctErrorAcknowledgementDetail code, string note)
    {
        Error = (code, note);
    }
}
