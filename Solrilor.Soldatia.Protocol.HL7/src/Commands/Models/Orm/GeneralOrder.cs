using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;

/// <summary>
/// Also known as: GOR_01
/// This field was retained for backward compatibility only as of v 2.4 and
/// the detail was withdrawn and removed from the standard as of v 2.7
/// </summary>
[Obsolete("This field was retained for backward compatibility only as of v 2.4 and the detail was withdrawn and removed from the standard as of v 2.7")]
public class GeneralOrder
{
    public PatientIdentification Patient { get; }

    public PatientVisit? PatientVisit { get; }
    
    public List<PatientInsurance>? PatientInsurance { get; }

    public List<NotesAndComments>? NotesAndComments { get; }

    /// <summary>
    /// Init-only, so an object initializer can replace the constructor's list. That path skips the
    /// null check done in the constructor.
    /// </summary>
    public List<GeneralOrderOrder> GeneralOrderOrders { get; init; }

    /// <summary>
    /// Only the order list is checked for null. A null list throws ArgumentNullException. Patient,
    /// visit, insurance and notes are stored exactly as passed.
    /// </summary>
    public GeneralOrder(PatientIdentification patient, PatientVisit? patientVisit, List<PatientInsurance>? patientInsurance, List<NotesAndComments>? notesAndComments, List<GeneralOrderOrder> generalOrderOrders)
    {
        Patient = patient;
        PatientVisit = patientVisit;
        PatientInsurance = patientInsurance;
        NotesAndComments = notesAndComments;
        GeneralOrderOrders = generalOrderOrders ?? throw new ArgumentNullException(nameof(generalOrderOrders));
    }
}
