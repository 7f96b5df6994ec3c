/*
 * Holds one order group of an MDM T01 message. The common order and observation request are
 * required at construction, while the timing and notes lists stay null unless set in an
 * initializer.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mdm;

public class CommonOrderMdmT01
{
    public CommonOrder CommonOrder { get; }
    
    public List<TimingQuantity>? TimingQuantity { get; init; }

    public ObservationRequest ObservationRequest { get; }

    public List<NotesAndComments>? NotesAndComments { get; init; }

    public CommonOrderMdmT01(CommonOrder commonOrder, ObservationRequest observationRequest)
    {
        CommonOrder = commonOrder;
        ObservationRequest = observationRequest;
    }
}
