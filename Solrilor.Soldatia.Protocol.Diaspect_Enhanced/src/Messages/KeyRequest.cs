/*
 * Answers the device's seed with a 16-bit key derived from it, sent high byte first in bytes 1 and
 * 2. The seed comes from SeedResponse.Seed, whose swapped order makes ToUInt16 read device byte 1
 * as the high byte.
 */
using System;
using System.Collections;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class KeyRequest : Message, IRequestable
{
    private readonly ProtocolOutput _output;

    public KeyRequest(byte[] seed)
    {
        byte[] array = new byte[16];
        array[0] = 162;
        byte[] array2 = ComputeKey(seed);
        array[1] = array2[1];
        array[2] = array2[0];
        array[15] = CountChecksum(array);
        ReadOnlyMemory<byte> output = new ReadOnlyMemory<byte>(array);
        _output = new ProtocolOutput(new ProtocolCommand(in output));
    }

    public ProtocolOutput GetOutput() => _output;

    /// <summary>
    /// Seed 0x0001: XOR gives 0x034B, rotating right by two gives 0xC0D2, subtracting 557 gives
    /// 0xBEA5 (wrapping modulo 65536 in the default unchecked context if it went below zero), and
    /// rotating left by one gives 0x7D4B, sent as 7D 4B.
    /// </summary>
    private byte[] ComputeKey(byte[] seed)
    {
        ushort value = BitConverter.ToUInt16(seed);
        ushort value2 = XOr(value, 842);
        RotateRight(ref value2, 1);
        RotateRight(ref value2, 1);
        value2 -= 557;
        RotateLeft(ref value2, 1);

        return BitConverter.GetBytes(value2);
    }

    private ushort XOr(ushort value1, ushort value2)
    {
        // Bitwise the same as value1 ^ value2; GetBytes and ToUInt16 use the same byte order, so
        // the bits line up.
        var arr1 = new BitArray(BitConverter.GetBytes(value1));
        var arr2 = new BitArray(BitConverter.GetBytes(value2));

        BitArray res = arr1.Xor(arr2);

        byte[] newbyte = new byte[2];
        res.CopyTo(newbyte, 0);
        return BitConverter.ToUInt16(newbyte);
    }

    private void RotateRight(ref ushort ul, int N)
    {
        // The shifts run on int and the cast keeps the low 16 bits, which makes this a true
        // rotation for N from 1 to 15.
        ul = (ushort) (ul << 16 - N | ul >> N);
    }

    private void RotateLeft(ref ushort ul, int N)
    {
        ul = (ushort) (ul << N | ul >> 16 - N);
    }
}
