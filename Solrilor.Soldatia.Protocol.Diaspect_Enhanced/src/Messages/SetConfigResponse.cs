/*
 * Decodes a config-write acknowledgement: byte 1 is the config id it answers and byte 2 an error
 * id. SetConfig uses the id to pick the next setting.
 */
using System;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class SetConfigResponse : Message
{
    public SetConfigResponse(in ReadOnlySpan<byte> data)
    {
        Id = (Constants.ConfigId) data[1];
        Error = (Constants.ErrorsId) data[2];
    }

    public Constants.ConfigId Id { get; }

    public Constants.ErrorsId Error { get; }
}
