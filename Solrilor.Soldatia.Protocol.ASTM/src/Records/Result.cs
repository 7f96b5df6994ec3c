/*
 * Turns the text of a result record into an AstmResult model, or wraps a given model; fields 2 to
 * 13 map into the model after ToFields splits and trims the text.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Fields;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    /// <summary>
    /// Result record. Field 1 is the sequence number, so the mapping starts at field 2.
    /// </summary>
    internal class Result : AstmRecord
    {
        public AstmResult Model { get; }

        /// <summary>
        /// Keeps the caller's model; the sequence defaults to 1.
        /// </summary>
        public Result(AstmResult model, uint sequence = 1) : base(AstmRecordTypes.RESULT, sequence)
        {
            Model = model;
        }

        /// <summary>
        /// Short results still parse, since missing fields become null. For example,
        /// "R|1|X|5.4|mmol/L" gives DataValue "5.4" and Units "mmol/L"; field 2 goes through
        /// GetAstmAnalysisParameterID as a single value.
        /// </summary>
        public Result(string parsedRecord, uint sequence = 1) : base(AstmRecordTypes.RESULT, sequence)
        {
            var fields = ToFields(parsedRecord);
            // The two analysis timestamps each call TimeZoneSource(), so a loader set by Astm runs
            // twice per result record.
            Model = new()
            {
                AnalysisParameterID = fields.ElementAtOrDefault(2).GetAstmAnalysisParameterID(),
                DataValue = fields.ElementAtOrDefault(3),
                Units = fields.ElementAtOrDefault(4),
                ReferenceRanges = fields.ElementAtOrDefault(5),
                AnalysisResultErrorFlag = fields.ElementAtOrDefault(6),
                TypeOfErrorAnalysis = fields.ElementAtOrDefault(7),
                AnalysisResultStatus = fields.ElementAtOrDefault(8),
                DateOfChangeToReferenceValueUnits = fields.ElementAtOrDefault(9),
                OperatorID = fields.ElementAtOrDefault(10),
                DateAndTimeAnalysisStarted = fields.ElementAtOrDefault(11).GetZonedDateTime(TimeZoneSource()),
                DateAndTimeAnalysisCompleted = fields.ElementAtOrDefault(12).GetZonedDateTime(TimeZoneSource()),
                AnalyzerID = fields.ElementAtOrDefault(13),
            };
        }

        public override byte[] ToBytes(Encoding encoding) => encoding.GetBytes(ToString());

        /// <summary>
        /// Serialises to an empty string, so ToBytes returns no bytes.
        /// </summary>
        public override string ToString() => $"";
    }
}
