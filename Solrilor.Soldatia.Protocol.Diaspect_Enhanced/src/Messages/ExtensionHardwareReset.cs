/*
 * Builds a fixed 16-byte reset command once, in the constructor, and hands the same ProtocolOutput
 * to every caller of GetOutput.
 */
using System;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class ExtensionHardwareReset : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public ExtensionHardwareReset()
    {
        byte[] array = new byte[16];
        array[0] = 209;
        array[1] = 1; //RESET
        // Computed after bytes 0 and 1 are set and while byte 15 is still zero, so any payload
        // change must come before this call.
        array[15] = CountChecksum(array);
        _output = new ProtocolOutput(new ProtocolCommand(array));
    }

    public ProtocolOutput GetOutput() => _output;
}
