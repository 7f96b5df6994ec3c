/*
 * Represents the body of an OMG general clinical order. The list of order groups is required, and
 * the patient identification can be set only at initialization. The notes list has a public
 * setter, so it can be replaced after construction.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;

public class GeneralClinicalOrder
{
    public PatientIdentification? PatientIdentification { get; init; }
        
    public List<NotesAndComments>? NotesAndComments { get; set; }
        
    public List<GeneralClinicalOrderOrder> GeneralClinicalOrders { get; }

    public GeneralClinicalOrder(List<GeneralClinicalOrderOrder> generalClinicalOrders)
    {
        GeneralClinicalOrders = generalClinicalOrders;
    }
}
