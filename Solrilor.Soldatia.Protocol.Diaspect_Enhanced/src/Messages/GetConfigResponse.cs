/*
 * Parses a config reply, reading only a serial number; for any other config id in byte 1,
 * SerialNumber stays null.
 */
using System;
using System.Text;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class GetConfigResponse : Message
{
    public GetConfigResponse(in ReadOnlySpan<byte> data)
    {
        if ((Constants.ConfigId)data[1] == Constants.ConfigId.SerialNumber)
        {
            // Eight ASCII bytes, positions 2 through 9.
            ReadOnlySpan<byte> serialNumberSpan = data.Slice(2, 8);
            SerialNumber = Encoding.ASCII.GetString(serialNumberSpan);
        }
    }

    internal string SerialNumber { get; }
}
