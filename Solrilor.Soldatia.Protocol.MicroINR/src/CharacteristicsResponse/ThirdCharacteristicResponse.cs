/*
 * Reads the 16-byte third characteristic as ASCII and drops every hyphen to give the Pid; unlike
 * Mid, trailing zero bytes are kept.
 */
using System;
using System.Text;

namespace Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse
{
    internal readonly struct ThirdCharacteristicResponse
    {
        public string Pid { get; }

        public ThirdCharacteristicResponse(in ReadOnlyMemory<byte> data)
        {
            Pid = Encoding.ASCII.GetString(data.Span).Replace("-", string.Empty);
        }

        public override string ToString()
        {
            return $"Pid: {Pid}"; 
        }
    }
}
