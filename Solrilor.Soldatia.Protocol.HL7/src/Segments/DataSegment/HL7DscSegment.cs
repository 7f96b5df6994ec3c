/*
 * Models a DSC segment with two optional fields. It can be built from a ContinuationPointer model
 * to write out, or from raw bytes to read in. Either way Value links the model to the field
 * objects.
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
    internal sealed class HL7DscSegment : HL7Segment
    {
        public override string FrameShortName => "DSC";

        /// <summary>
        /// Matches the two fields, which are created with the numbers 1 and 2.
        /// </summary>
        public override int MaxSequence => 2;

        public ContinuationPointer Value { get; }

        public HL7StType ContinuationPointer { get; }
        public HL7IdType ContinuationStyle { get; }

        public HL7DscSegment(ContinuationPointer value)
        {
            // The field objects are created before the null check, so a segment built from null
            // still has both fields, just without values.
            ContinuationPointer = new(1, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(180, false), null)
            {
            };
            ContinuationStyle = new(2, HL7TypeOpt.Optional, false, false, 1..2, null, null);
            // With a null model, Value stays null and neither field is given a value.
            if (value is null)
                return;
            Value = value;
            ContinuationPointer.SetValue(value.ContinuationPointerValue);
            ContinuationStyle.SetValue(value.ContinuationStyle);
        }

        /// <summary>
        /// The field definitions are repeated here because Parse needs them to exist before it can
        /// fill them.
        /// </summary>
        public HL7DscSegment(in ReadOnlySpan<byte> message)
        {
            ContinuationPointer = new(1, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(180, false), null)
            {
            };
            ContinuationStyle = new(2, HL7TypeOpt.Optional, false, false, 1..2, null, null);
            Parse(message);

            // This must come after Parse so that the model wraps the parsed fields.
            Value = new ContinuationPointer
            {
                ContinuationPointerValue = ContinuationPointer,
                ContinuationStyle = ContinuationStyle,
            };

        }
    }
}
