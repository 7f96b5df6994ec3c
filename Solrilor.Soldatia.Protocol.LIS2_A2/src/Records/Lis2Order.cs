/*
 * Parses an O record frame: the '|' fields give the sequence number, priority, action code and
 * report type, and field 2 is split again on '^' into a QC reagent number and a level code.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System;
using System.Text;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Order : Lis2Record
{
    public Lis2Order(in ReadOnlySpan<byte> frame)
    {
        string[] orderSections = new string[27];
        // The slice drops two leading and five trailing framing bytes before the '|' split; field
        // 25 needs all 27 slots.
        var frameValues = frame[2..^5];
        FrameParsing.GetDelimitedValues(ref frameValues, (byte)'|', orderSections);
        string[] modifierSections = new string[2];
        // Field 2 is turned back into bytes so the same span splitter can break it on '^'; only
        // its first two components are kept.
        ReadOnlySpan<byte> toUse = Encoding.UTF8.GetBytes(orderSections[2]);
        FrameParsing.GetDelimitedValues(ref toUse, (byte)'^', modifierSections);
        SequenceNumber = orderSections[1];
        Priority = orderSections[5];
        QCReagentNumber = modifierSections[0];
        LevelCode = modifierSections[1];
        ActionCode = orderSections[11];
        ReportType = orderSections[25];
    }

    public string SequenceNumber { get; }
    public string QCReagentNumber { get; }
    public string LevelCode { get; }
    public string ActionCode { get; }
    public string ReportType { get; }
    public string Priority { get; }
}
