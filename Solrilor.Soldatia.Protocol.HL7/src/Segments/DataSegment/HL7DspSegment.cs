/*
 * Models a DSP display segment with five optional fields numbered 1 to 5. One constructor copies a
 * DisplayData model into the fields for output. The other parses raw bytes and then builds a
 * DisplayData from the parsed fields. Both constructors define the fields identically, and that
 * definition has to be kept the same in both.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.DataSegment
{
    internal sealed class HL7DspSegment : HL7Segment
    {
        public override string FrameShortName => "DSP";

        /// <summary>
        /// Equal to the highest field number used below.
        /// </summary>
        public override int MaxSequence => 5;

        public DisplayData Value { get; }
        public HL7SiType SetIdDsp { get; }
        public HL7SiType DisplayLevel { get; }
        public HL7TxType DataLine { get; }
        public HL7StType LogicalBreakPoint { get; }
        public HL7TxType ResultId { get; }

        public HL7DspSegment(DisplayData value)
        {
            // The first two fields share the range argument 1..5. The last three instead receive
            // an HL7TypeCLen with the values 300, 2 and 20.
            SetIdDsp = new(1, HL7TypeOpt.Optional, false, false, 1..5);
            DisplayLevel = new(2, HL7TypeOpt.Optional, false, false, 1..5);
            DataLine = new(3, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(300, true));
            LogicalBreakPoint = new(4, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(2, true));
            ResultId = new(5, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(20, true));
            // A null model leaves Value null while still keeping all five empty field objects.
            if (value is null)
                return;
            Value = value;
            SetIdDsp.SetValue(value.SetIdDsp);
            DisplayLevel.SetValue(value.DisplayLevel);
            DataLine.SetValue(value.DataLine);
            LogicalBreakPoint.SetValue(value.LogicalBreakPoint);
            ResultId.SetValue(value.ResultId);
        }

        /// <summary>
        /// Field creation must come before Parse, because parsing fills these objects.
        /// </summary>
        public HL7DspSegment(in ReadOnlySpan<byte> segment)
        {

            SetIdDsp = new(1, HL7TypeOpt.Optional, false, false, 1..5);
            DisplayLevel = new(2, HL7TypeOpt.Optional, false, false, 1..5);
            DataLine = new(3, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(300, true));
            LogicalBreakPoint = new(4, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(2, true));
            ResultId = new(5, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(20, true));
            Parse(segment);

            // The null-coalescing step gives DisplayData an empty string when no data line was
            // parsed, so it never receives null. Every other property takes its field object
            // directly.
            Value = new DisplayData(DataLine.Value ?? string.Empty)
            {
                SetIdDsp = SetIdDsp,
                DisplayLevel = DisplayLevel,
                LogicalBreakPoint = LogicalBreakPoint,
                ResultId = ResultId,
            };

        }
    }
}
