namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

/// <summary>
/// Pairs a conditional maximum length with whether exceeding it is tolerated. Both values are fixed
/// at construction.
/// </summary>
public class HL7TypeCLen
{
	/// <summary>
    /// Conditional maximum length in characters, based upon other field contents.
    /// </summary>
    /// <remarks>
    /// the presence of this indicates that this is a conditional field.
    /// </remarks>
    public int Length { get; }

    /// <summary>
    /// To drive HL7 validation mechanism to raise warning when conditional field exceeds its max length.
    /// </summary>
    /// <remarks>
    /// A warning will be raised if the conditional field length exceeds its defined length,
    /// otherwise, an error is raised if this value is `false`.
    /// </remarks>
    public bool AllowTruncate { get; }

    /// <summary>
    /// Conditional maximum length in characters. To support the variability of other fields which drive the length of this field.
    /// </summary>
    /// <param name="length">Max length, in digits.</param>
    /// <param name="truncate">When data length exceeds the defined length, `true` will proceed after raising warning.
    /// Otherwise, processing will terminate, and an error will be raised</param>
    public HL7TypeCLen(int length, bool truncate = false) => (Length, AllowTruncate) = (length, truncate);
}
