/*
 * Turns the text of an order record into an AstmOrder model, or wraps a model given by the caller.
 * AstmRecord.CreateRecord picks this class by the order type letter and passes it the decoded text
 * with the sequence it parsed. The constructor splits that text with ToFields and copies fields 2
 * to 30 into the model, converting the dates, the instrument specimen ID and the parameter IDs
 * through the Fields helpers.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Fields;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    /// <summary>
    /// Order record. Field 1 is the sequence number, already parsed by CreateRecord, so the mapping
    /// starts at field 2.
    /// </summary>
    internal class Order : AstmRecord
    {
        /// <summary>
        /// Set once by either constructor and never replaced.
        /// </summary>
        public AstmOrder Model { get; }

        /// <summary>
        /// Takes a ready model as it is; when no sequence is given, the record counts as number 1.
        /// </summary>
        public Order(AstmOrder model, uint sequence = 1) : base(AstmRecordTypes.ORDER, sequence)
        {
            Model = model;
        }

        /// <summary>
        /// Fields beyond the end of the record become null rather than failing.
        /// </summary>
        public Order(string parsedRecord, uint sequence = 1) : base(AstmRecordTypes.ORDER, sequence)
        {
            // Fields are trimmed, so "O|1| S42 |" gives SpecimenID "S42". Field 1, the sequence
            // text, is not read here; the sequence comes from the parameter.
            var fields = ToFields(parsedRecord);

            // Each date field calls TimeZoneSource() on its own, so a time-zone loader set by Astm
            // runs four times per order record. Field 4 is passed with the parser to
            // FieldsRepeater.RepeatField, instead of being parsed directly as Result does with its
            // field 2.
            Model = new()
            {
                SpecimenID = fields.ElementAtOrDefault(2),
                InstrumentSpecimenID = fields.ElementAtOrDefault(3).GetAstmInstrumentSpecimenID(),
                AnalysisParameterID = FieldsRepeater.RepeatField<AstmAnalysisParameterID>(FieldsParser.GetAstmAnalysisParameterID, fields.ElementAtOrDefault(4)),
                PrioritySequence = fields.ElementAtOrDefault(5),
                DateAndTimeOfOrder = fields.ElementAtOrDefault(6).GetZonedDateTime(TimeZoneSource()),
                DateAndTimeOfCollection = fields.ElementAtOrDefault(7).GetZonedDateTime(TimeZoneSource()),
                TimeSpecimenCollectionEnd = fields.ElementAtOrDefault(8),
                CollectionVolume = fields.ElementAtOrDefault(9),
                CollectorID = fields.ElementAtOrDefault(10),
                ActionCode = fields.ElementAtOrDefault(11),
                DangerCode = fields.ElementAtOrDefault(12),
                RelatedClinicalInformation = fields.ElementAtOrDefault(13),
                DateTimeSpecimenWasReceived = fields.ElementAtOrDefault(14).GetZonedDateTime(TimeZoneSource()),
                SpecimenDescriptor = fields.ElementAtOrDefault(15),
                OrderingPhysician = fields.ElementAtOrDefault(16),
                PhysiciansTelephoneNumber = fields.ElementAtOrDefault(17),
                UserField1 = fields.ElementAtOrDefault(18),
                UserField2 = fields.ElementAtOrDefault(19),
                LaboratoryField1 = fields.ElementAtOrDefault(20),
                LaboratoryField2 = fields.ElementAtOrDefault(21),
                DateTimeResultsWereReportedOrLastModified = fields.ElementAtOrDefault(22).GetZonedDateTime(TimeZoneSource()),
                FeeForInstrumentUse = fields.ElementAtOrDefault(23),
                AnalyzerID = fields.ElementAtOrDefault(24),
                ReportType = fields.ElementAtOrDefault(25),
                Reserved = fields.ElementAtOrDefault(26),
                LocationOrWardOfSpecimenCollected = fields.ElementAtOrDefault(27),
                HospitalInfectionFlag = fields.ElementAtOrDefault(28),
                SpecimenService = fields.ElementAtOrDefault(29),
                SpecimenInstitution = fields.ElementAtOrDefault(30),
            };
         
      
             
        }

        public override byte[] ToBytes(Encoding encoding) => encoding.GetBytes(ToString());

        /// <summary>
        /// Serialises to an empty string, so ToBytes returns no bytes.
        /// </summary>
        public override string ToString() => $"";
    }
}
