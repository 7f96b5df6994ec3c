using System.Text;
using System;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;


namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    /// <summary>
    /// Base for the parsed record types. The record type letter and sequence number are fixed at
    /// construction.
    /// </summary>
    internal abstract class AstmRecord
    {
        private static readonly AsyncLocal<Func<NodaTime.DateTimeZone>?> _timeZoneSource = new();
        // Held per async flow, so each Astm instance parses its records in its own zone.
        public static Func<NodaTime.DateTimeZone> TimeZoneSource { get => _timeZoneSource.Value ?? (() => NodaTime.DateTimeZone.Utc); set => _timeZoneSource.Value = value; }
        public AstmRecord(char type, uint sequenceNumber)
        {
            Type = type;
            SequenceNumber = sequenceNumber;
        }

        public virtual byte[] ToBytes() => ToBytes(Encoding.UTF8);

        public abstract byte[] ToBytes(Encoding encoding);


        private char Type { get; }
        private uint SequenceNumber { get; }




        /// <summary>
        /// Splits on '|' and trims each field. Index 0 holds the type letter, so record fields
        /// start at index 1. For example, "R|2|x" gives ["R","2","x"].
        /// </summary>
        public static string[] ToFields(string parsedRecord) =>
            parsedRecord.Split('|').Select(f => f.Trim()).ToArray();

        public static AstmRecord? CreateRecord(in ReadOnlySpan<byte> data, Encoding? encoding = null)
        {
            // Anything shorter than 8 bytes cannot hold a record once the frame bytes are trimmed.
            if (data.Length < 8)
                return null;



            encoding ??= Encoding.UTF8;

            // Drops the first 2 bytes and the last 6 bytes. A 10-byte frame leaves bytes 2 through
            // 3.
            var span = data[2..^(4 + 2)];

            var record = encoding.GetString(span);

            // An input of exactly 9 bytes leaves a single byte, which can still decode to an empty
            // string in some encodings.
            if (record.Length < 1)
                return null;

            var type = record[0];
            // The sequence is the text from index 2 up to the next '|'. "P|3|..." gives 3. Records
            // of 3 characters or fewer, or a non-numeric sequence, get 1.
            uint sequence = uint.TryParse(record.Length > 3 ? record[2..].Split('|').ElementAtOrDefault(0) : "", out var seq) ? seq : 1;

            // An unknown type letter gives null, and callers treat that as "not a record".
            return type switch
            {
                AstmRecordTypes.HEADER => new Header(record, sequence),
                AstmRecordTypes.PATIENT => new Patient(record, sequence),
                AstmRecordTypes.ORDER => new Order(record, sequence),
                AstmRecordTypes.RESULT => new Result(record, sequence),
                AstmRecordTypes.TERMINATION => new Termination(record),
                _ => null
            };
        }
    }
}
