namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;

public class GeneralClinicalOrderOrder
{
    /// <summary>
    /// Parameters that are common to many, if not all, of the trigger events
    /// defined as part of the OMG message - OMG_19 null segment
    /// </summary>
    public CommonOrder CommonOrder { get; }
    
    public ObservationRequest ObservationRequest { get; }// OBR

    /// <summary>
    /// The common order and the request are both required. They are stored without checks and
    /// cannot change after construction.
    /// </summary>
    public GeneralClinicalOrderOrder(CommonOrder commonOrder, ObservationRequest observationRequest)
    {
        CommonOrder = commonOrder;
        ObservationRequest = observationRequest;
    }
}
