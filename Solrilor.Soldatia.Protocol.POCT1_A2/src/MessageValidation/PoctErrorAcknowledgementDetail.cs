namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;

/// <summary>
/// ACK.error_detail_cd values; the same names and numbers as the server's enum.
/// </summary>
public enum PoctErrorAcknowledgementDetail
{
    MessageAccepted = 0,
    ObjectSequenceError = 1,
    RequiredFieldMissing = 2,
    DataTypeError = 3,
    TableValueNotFound = 4,
    UnsuportedFieldValue = 5,
    UnsuportedVersionId = 6,
    ApplicationInternalError = 7,
}
