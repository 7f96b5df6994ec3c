/*
 * Parses a P record frame by splitting it on '|' and keeping the sequence number, two patient
 * identifiers and the name from fields 1, 3, 4 and 5.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Patient : Lis2Record
{
    public Lis2Patient(in ReadOnlySpan<byte> frame)
    {
        // Seven slots reach field 6, one past the last field kept.
        string[] values = new string[7];
        // The slice drops two leading and five trailing framing bytes before the '|' split.
        var frameValues = frame[2..^5];

        FrameParsing.GetDelimitedValues(ref frameValues, (byte)'|', values);
        SequenceNumber = values[1];
        PID = values[3];
        LaboratoryPID = values[4];
        Name = values[5];
    }

    public string SequenceNumber { get; }
    public string Name { get; }
    public string PID { get; }
    public string LaboratoryPID { get; }
}
