/*
 * Plain data holders for the fields of ASTM header, patient, order, result and termination
 * records, plus the component groups found inside some fields. Values stay as raw strings except
 * where FieldsParser offers a typed form: nullable ints, NodaTime dates and zoned timestamps, and
 * caret-split component objects. Most classes use init-only properties, so a record is fixed once
 * built; AstmSenderName has public setters, and AstmTermination takes its only value through the
 * constructor. Every property is nullable, so an empty or missing field is null rather than an
 * error.
 */
using NodaTime;
using System;

namespace Solrilor.Soldatia.Protocol.ASTM.Commands.Models
{
    /// <summary>
    /// Filled by FieldsParser.GetAstmAnalysisParameterID from the caret-separated components in
    /// order: components 0 to 3 go to Field1 to Field4, component 4 to ParameterName and component
    /// 5 to DilutionRatio. Components past the end of the field stay null, while empty ones between
    /// carets become empty strings.
    /// </summary>
    public class AstmAnalysisParameterID
    {
        public string? Field1 { get; init; }
        public string? Field2 { get; init; }
        public string? Field3 { get; init; }
        public string? Field4 { get; init; }
        public string? ParameterName { get; init; }
        public string? DilutionRatio { get; init; }
    }

    public class AstmHeader
    {
        // H
        public string? Delimiters { get; init; }
        /// <summary>
        /// Nullable int, matching FieldsParser.GetInt, which gives null for text that is not a
        /// whole number.
        /// </summary>
        public int? MessageControlID { get; init; }
        public string? AccessPassword { get; init; }
        /// <summary>
        /// A component object rather than a string; FieldsParser.GetSenderName splits the field
        /// into up to seven caret-separated parts.
        /// </summary>
        public AstmSenderName? SenderNameOrID { get; init; }
        public string? SenderAddress { get; init; }
        public string? Reserved { get; init; }
        public string? SenderTelephoneNumber { get; init; }
        public string? SenderCharacteristics { get; init; }
        public string? ReceiverID { get; init; }
        public string? Comment { get; init; }
        public string? ProcessID { get; init; }
        public string? VersionNumber { get; init; }
        /// <summary>
        /// Zoned value, matching FieldsParser.GetZonedDateTime, which reads a 14-digit timestamp as
        /// a clock time in the zone given to it.
        /// </summary>
        public ZonedDateTime? DateTime { get; init; }
    }

    /// <summary>
    /// Filled by FieldsParser.GetAstmInstrumentSpecimenID: components 0 and 1 go to Field1 and
    /// Field2, component 2 to SampleID and component 3 to SampleIDAttributes.
    /// </summary>
    public class AstmInstrumentSpecimenID
    {
        public string? Field1 { get; init; }
        public string? Field2 { get; init; }
        public string? SampleID { get; init; }
        public string? SampleIDAttributes { get; init; }
    }

    public class AstmOrder
    {
        // O
        public string? SpecimenID { get; init; }
        public AstmInstrumentSpecimenID? InstrumentSpecimenID { get; init; }
        /// <summary>
        /// An array so that a field with several repeats can be held. FieldsRepeater.RepeatField
        /// builds such an array from backslash-separated repeats and returns an empty one for an
        /// empty field.
        /// </summary>
        public AstmAnalysisParameterID[]? AnalysisParameterID { get; init; }
        public string? PrioritySequence { get; init; }
        public ZonedDateTime? DateAndTimeOfOrder { get; init; }
        public ZonedDateTime? DateAndTimeOfCollection { get; init; }
        /// <summary>
        /// Kept as raw text, unlike the neighbouring timestamps, so no zone is applied to it.
        /// </summary>
        public string? TimeSpecimenCollectionEnd { get; init; }
        public string? CollectionVolume { get; init; }
        public string? CollectorID { get; init; }
        public string? ActionCode { get; init; }
        public string? DangerCode { get; init; }
        public string? RelatedClinicalInformation { get; init; }
        public ZonedDateTime? DateTimeSpecimenWasReceived { get; init; }
        public string? SpecimenDescriptor { get; init; }
        public string? OrderingPhysician { get; init; }
        public string? PhysiciansTelephoneNumber { get; init; }
        public string? UserField1 { get; init; }
        public string? UserField2 { get; init; }
        public string? LaboratoryField1 { get; init; }
        public string? LaboratoryField2 { get; init; }
        public ZonedDateTime? DateTimeResultsWereReportedOrLastModified { get; init; }
        public string? FeeForInstrumentUse { get; init; }
        public string? AnalyzerID { get; init; }
        public string? ReportType { get; init; }
        public string? Reserved { get; init; }
        public string? LocationOrWardOfSpecimenCollected { get; init; }
        public string? HospitalInfectionFlag { get; init; }
        public string? SpecimenService { get; init; }
        public string? SpecimenInstitution { get; init; }
    }

    public class AstmPatient
    {
        // P
        public string? PatientIdAssignedByPhysician { get; init; }
        public string? PatientIdAssignedByLaboratory { get; init; }
        public string? PatientId { get; init; }
        public string? PatientName { get; init; }
        public string? MothersMaidenName { get; init; }
        /// <summary>
        /// Date only, matching FieldsParser.GetLocalDate, which reads eight digits as year, month
        /// and day with no time or zone.
        /// </summary>
        public LocalDate? DateOfBirth { get; init; }
        public string? PatientSex { get; init; }
        public string? PatientRace { get; init; }
        public string? PatientAddress { get; init; }
        public string? ReservedField { get; init; }
        public string? PatientTelephoneNumber { get; init; }
        public string? IDOfAttendingPhysician { get; init; }
        public string? SpecialField1 { get; init; }
        public string? SpecialField2 { get; init; }
        public string? PatientHeight { get; init; }
        public string? PatientWeight { get; init; }
        public string? PresumedDiagnosisOfPatient { get; init; }
        public string? DrugTreatmentForPatient { get; init; }
        public string? DietaryTreatmentForPatient { get; init; }
        public string? AttendingPhysicianField1 { get; init; }
        public string? AttendingPhysicianField2 { get; init; }
        public string? DatesPatientWasAdmittedAndDischarged { get; init; }
        public string? ConditionWhenAdmitted { get; init; }
        public string? Location { get; init; }
        public string? AlternativeDiagnosisCodeAndTypeOfClassifier { get; init; }
        public string? AlternativeDiagnosisCodeAndClassification { get; init; }
        public string? PatientReligion { get; init; }
        public string? MaritalStatus { get; init; }
        public string? IsolationStatus { get; init; }
        public string? Language { get; init; }
        public string? HospitalService { get; init; }
        public string? HospitalInstitution { get; init; }
        public string? DosageCategory { get; init; }
    }

    public class AstmResult
    {
        // R
        public AstmAnalysisParameterID? AnalysisParameterID { get; init; }
        public string? DataValue { get; init; }
        public string? Units { get; init; }
        public string? ReferenceRanges { get; init; }
        public string? AnalysisResultErrorFlag { get; init; }
        public string? TypeOfErrorAnalysis { get; init; }
        public string? AnalysisResultStatus { get; init; }
        public string? DateOfChangeToReferenceValueUnits { get; init; }
        public string? OperatorID { get; init; }
        public ZonedDateTime? DateAndTimeAnalysisStarted { get; init; }
        public ZonedDateTime? DateAndTimeAnalysisCompleted { get; init; }
        public string? AnalyzerID { get; init; }
    }

    /// <summary>
    /// Public setters, unlike the other model classes, so its values can still change after
    /// FieldsParser.GetSenderName builds it.
    /// </summary>
    public class AstmSenderName
    {
        public string? InstrumentName { get; set; }
        public string? SoftwareVersion { get; set; }
        public string? Field3 { get; set; }
        public string? Field4 { get; set; }
        public string? Field5 { get; set; }
        public string? UserInstrumentNumber { get; set; }
        public string? PSCode { get; set; }
    }

    public class AstmTermination
    {
        public string? EndCode { get; }

        public AstmTermination(string? endCode)
        {
            EndCode = endCode;
        }
    }
}
