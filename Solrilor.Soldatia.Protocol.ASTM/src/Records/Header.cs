/*
 * Parses an ASTM header record into an AstmHeader by splitting it on '|' and mapping each position
 * to one model field. Index 0 holds the record type itself. A missing position comes through as
 * null, except the delimiter field, which becomes empty. The timestamp in position 13 is read in
 * whatever zone AstmRecord.TimeZoneSource gives when the record is built.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Fields;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    internal class Header : AstmRecord
    {
        public AstmHeader Model { get; }

        public Header(AstmHeader model, uint sequence = 1) : base(AstmRecordTypes.HEADER, sequence)
        {
            Model = model;
        }

        public Header(string parsedRecord, uint sequence = 1) : base(AstmRecordTypes.HEADER, sequence)
        {
            var fields = ToFields(parsedRecord);
         

            // For "H|\^&|||Host", Delimiters is "\^&", positions 2 and 3 are empty and
            // SenderNameOrID comes from "Host"; the split always uses '|', whatever the delimiter
            // field says.
            Model = new()
            {
                Delimiters = fields.ElementAtOrDefault(1) ?? "",
                MessageControlID = fields.ElementAtOrDefault(2).GetInt(),
                AccessPassword = fields.ElementAtOrDefault(3),
                SenderNameOrID = fields.ElementAtOrDefault(4).GetSenderName(),
                SenderAddress = fields.ElementAtOrDefault(5),
                Reserved = fields.ElementAtOrDefault(6),
                SenderTelephoneNumber = fields.ElementAtOrDefault(7),
                SenderCharacteristics = fields.ElementAtOrDefault(8),
                ReceiverID = fields.ElementAtOrDefault(9),
                Comment = fields.ElementAtOrDefault(10),
                ProcessID = fields.ElementAtOrDefault(11),
                VersionNumber = fields.ElementAtOrDefault(12),
                DateTime = fields.ElementAtOrDefault(13).GetZonedDateTime(TimeZoneSource())
            };

        }

        public override byte[] ToBytes(Encoding encoding) => encoding.GetBytes(ToString());

        public override string ToString() => $"";

    }
}
