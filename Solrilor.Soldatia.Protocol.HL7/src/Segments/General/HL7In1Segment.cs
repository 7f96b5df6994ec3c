/*
 * Maps an IN1 insurance segment between a PatientInsurance model and four typed fields, in both
 * directions. The model constructor copies values into the fields for encoding. The byte
 * constructor parses into the same fields and then builds a model from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal class HL7In1Segment : HL7Segment
{
    /// <summary>
    /// Returns the shortname of the frame
    /// </summary>
    public override string FrameShortName { get; } = "IN1";

    /// <summary>
    /// Returns the max sequence the frame
    /// </summary>
    public override int MaxSequence { get; } = 5;

    /// <summary>
    /// Gets the value of the data object
    /// </summary>
    public PatientInsurance Value { get; }

    /// <summary>
    /// 1
    /// </summary>
    public HL7SiType SetIdIn1 { get; } = new(1, HL7TypeOpt.Required, false, false);
    /// <summary>
    /// 2
    /// </summary>
    public HL7CweType InsurancePlan { get; } = new(2, HL7TypeOpt.Required, false, false);
    /// <summary>
    /// 3
    /// </summary>
    public HL7CxType InsuranceCompanyId { get; } = new(3, HL7TypeOpt.Required, false, false);
    /// <summary>
    /// 4
    /// </summary>
    public HL7CweType PlanType { get; } = new(4, HL7TypeOpt.Optional, false, false);

    public HL7In1Segment(PatientInsurance value)
    {
        // A null model leaves Value and all four fields unset, so the segment carries no data
        // instead of throwing.
        if (value == null)
        {
            return;
        }

        Value = value;

        SetIdIn1.SetValue(value.SetIdIn1);
        InsurancePlan.SetValue(value.InsurancePlan);
        InsuranceCompanyId.SetValue(value.InsuranceCompanyId);
        PlanType.SetValue(value.PlanType);
    }

    public HL7In1Segment(in ReadOnlySpan<byte> insurance)
    {
        // Parse has to run first, because the model below is built from the fields it fills.
        this.Parse(insurance);
        // A missing insurance plan falls back to an empty CodedWithExceptions, so the model
        // constructor never receives null.
        Value = new PatientInsurance(InsurancePlan.Value ?? new CodedWithExceptions())
        {
            SetIdIn1 = SetIdIn1,
            InsuranceCompanyId = InsuranceCompanyId,
            PlanType = PlanType
        };
    }
}
