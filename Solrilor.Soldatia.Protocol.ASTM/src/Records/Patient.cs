/*
 * Turns the text of a patient record into an AstmPatient model, or wraps a model given by the
 * caller. AstmRecord.CreateRecord selects this class by the patient type letter and passes it the
 * decoded text and its parsed sequence. The constructor splits the text with ToFields and copies
 * fields 2 to 34 into the model. Most fields stay raw strings; only the date of birth is
 * converted.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Fields;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    /// <summary>
    /// Patient record. Field 1 is the sequence number, so the mapping starts at field 2.
    /// </summary>
    internal class Patient : AstmRecord
    {
        /// <summary>
        /// Set once by either constructor; the record adds no behaviour beyond holding it.
        /// </summary>
        public AstmPatient Model { get; }

        /// <summary>
        /// Used when the model already exists; the sequence falls back to 1 when not given.
        /// </summary>
        public Patient(AstmPatient model, uint sequence = 1) : base(AstmRecordTypes.PATIENT, sequence)
        {
            Model = model;
        }

        /// <summary>
        /// Fields past the end of the record become null, so short patient records still parse.
        /// </summary>
        public Patient(string parsedRecord, uint sequence = 1) : base(AstmRecordTypes.PATIENT, sequence)
        {
            // Index 0 is the type letter and index 1 the sequence text, which this constructor
            // does not read; the sequence comes from the parameter instead.
            var fields = ToFields(parsedRecord);
            // The date of birth goes through GetLocalDate with no time zone, unlike the zoned
            // dates of the other record types, so TimeZoneSource is never called while a patient
            // is parsed. For example, "P|1||L77" gives PatientIdAssignedByPhysician "" and
            // PatientIdAssignedByLaboratory "L77", with every later field null.
            Model = new()
            {
                PatientIdAssignedByPhysician= fields.ElementAtOrDefault(2),
                PatientIdAssignedByLaboratory= fields.ElementAtOrDefault(3),
                PatientId = fields.ElementAtOrDefault(4),
                PatientName = fields.ElementAtOrDefault(5),
                MothersMaidenName = fields.ElementAtOrDefault(6),
                DateOfBirth = fields.ElementAtOrDefault(7).GetLocalDate(),
                PatientSex = fields.ElementAtOrDefault(8),
                PatientRace = fields.ElementAtOrDefault(9),
                PatientAddress = fields.ElementAtOrDefault(10),
                ReservedField = fields.ElementAtOrDefault(11),
                PatientTelephoneNumber = fields.ElementAtOrDefault(12),
                IDOfAttendingPhysician= fields.ElementAtOrDefault(13),
                SpecialField1 = fields.ElementAtOrDefault(14),
                SpecialField2 = fields.ElementAtOrDefault(15),
                PatientHeight = fields.ElementAtOrDefault(16),
                PatientWeight = fields.ElementAtOrDefault(17),
                PresumedDiagnosisOfPatient = fields.ElementAtOrDefault(18),
                DrugTreatmentForPatient = fields.ElementAtOrDefault(19),
                DietaryTreatmentForPatient = fields.ElementAtOrDefault(20),
                AttendingPhysicianField1 = fields.ElementAtOrDefault(21),
                AttendingPhysicianField2 = fields.ElementAtOrDefault(22),
                DatesPatientWasAdmittedAndDischarged = fields.ElementAtOrDefault(23),
                ConditionWhenAdmitted = fields.ElementAtOrDefault(24),
                Location = fields.ElementAtOrDefault(25),
                AlternativeDiagnosisCodeAndTypeOfClassifier = fields.ElementAtOrDefault(26),
                AlternativeDiagnosisCodeAndClassification = fields.ElementAtOrDefault(27),
                PatientReligion = fields.ElementAtOrDefault(28),
                MaritalStatus = fields.ElementAtOrDefault(29),
                IsolationStatus = fields.ElementAtOrDefault(30),
                Language = fields.ElementAtOrDefault(31),
                HospitalService = fields.ElementAtOrDefault(32),
                HospitalInstitution = fields.ElementAtOrDefault(33),
                DosageCategory = fields.ElementAtOrDefault(34),
            };
          
        }

        public override byte[] ToBytes(Encoding encoding) => encoding.GetBytes(ToString());

        /// <summary>
        /// Serialises to an empty string, so ToBytes returns no bytes.
        /// </summary>
        public override string ToString() => $"";
    }
}
