namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;

public class GeneralOrderOrderDetails
{
    /// <summary>
    /// Contains information about orders or request from an order filler to
    /// perform laboratory tests.
    /// </summary>
    public ObservationRequest ObservationRequest { get; set; }
    
    /// <summary>
    /// This list is composed of an array of HL7 NTE segments.
    /// </summary>
    public List<NotesAndComments>? Comments { get; init; }

    /// <summary>
    /// A null obr throws ArgumentNullException. The request stays settable afterwards; comments can
    /// only be given in the initializer.
    /// </summary>
    public GeneralOrderOrderDetails(ObservationRequest obr)
    {
        ObservationRequest = obr ?? throw new ArgumentNullException(nameof(obr));
    }
}
