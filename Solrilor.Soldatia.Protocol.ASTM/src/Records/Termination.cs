/*
 * Parses an ASTM terminator record, keeping position 2 as the model's value. The sequence is
 * always 1, and serializing always yields "L|1|N" followed by CR LF.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using System.Text;

namespace Solrilor.Soldatia.Protocol.ASTM.Records
{
    internal class Termination :AstmRecord
    {
        public AstmTermination Model { get; }

        public Termination(string parsedRecord) :base(AstmRecordTypes.TERMINATION, 1) 
        {
            var fields = ToFields(parsedRecord);

            // For "L|1|N" this is "N"; a shorter record gives null.
            Model = new(fields.ElementAtOrDefault(2));


        }

        public override byte[] ToBytes(Encoding encoding) => encoding.GetBytes(ToString());

        public override string ToString() => "L|1|N\r\n";
    }
}
