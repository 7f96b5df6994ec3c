/*
 * Lists measurement units, each with one string used both as the EnumMember text that
 * GetEnumByMember parses and as the MapValue text that LinqToDB stores and GetMapValue returns.
 */
using System.Runtime.Serialization;
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Units;

public enum Unit
{
    [EnumMember(Value = "NONE")]              [MapValue("NONE")] None,
    /// <summary>
    /// No two unit strings differ only by letter case, so the case-insensitive parse stays
    /// unambiguous; "G/DL" still resolves to GramPerDecilitre.
    /// </summary>
    [EnumMember(Value = "g/L")]               [MapValue("g/L")] GramPerLitre,
    [EnumMember(Value = "g/dL")]              [MapValue("g/dL")] GramPerDecilitre,
    [EnumMember(Value = "mmol/L")]            [MapValue("mmol/L")] MmolPerLitre,
    /// <summary>
    /// Parsing compares whole strings, so "% DCCT" and a plain "%" resolve to different members and
    /// never to each other.
    /// </summary>
    [EnumMember(Value = "% DCCT")]            [MapValue("% DCCT")] PercentDcct,
    [EnumMember(Value = "% JDS")]             [MapValue("% JDS")] PercentJds,
    [EnumMember(Value = "mmol/mol IFCC")]     [MapValue("mmol/mol IFCC")] MmolPerMolIfcc,
    /// <summary>
    /// The eAG units repeat the base unit text plus a suffix, so "mmol/L" alone resolves to
    /// MmolPerLitre and never to this member.
    /// </summary>
    [EnumMember(Value = "mmol/L eAG")]        [MapValue("mmol/L eAG")] MmolPerLitreEag,
    [EnumMember(Value = "mg/dL eAG")]         [MapValue("mg/dL eAG")] MilligramPerDecilitreEag,
    [EnumMember(Value = "%")]                 [MapValue("%")] Percentage,
    [EnumMember(Value = "mg/dL")]             [MapValue("mg/dL")] MilligramPerDecilitre,
    [EnumMember(Value = "fL")]                [MapValue("fL")] Femtolitre,
    [EnumMember(Value = "L/L")]               [MapValue("L/L")] LitrePerLitre,
    [EnumMember(Value = "pg")]                [MapValue("pg")] Picogram,
    [EnumMember(Value = "amol")]              [MapValue("amol")] Attomole,
    [EnumMember(Value = "x10^6/μL")]          [MapValue("x10^6/μL")] TimesTenToSixPerMicrolitre,
    [EnumMember(Value = "x10^4/μL")]          [MapValue("x10^4/μL")] TimesTenToFourPerMicrolitre,
    [EnumMember(Value = "x10^3/μL")]          [MapValue("x10^3/μL")] TimesTenToThreePerMicrolitre,
    [EnumMember(Value = "x10^2/μL")]          [MapValue("x10^2/μL")] TimesTenToTwoPerMicrolitre,
    [EnumMember(Value = "x10^12/L")]          [MapValue("x10^12/L")] TimesTenToTwelvePerLitre,
    [EnumMember(Value = "x10^9/L")]           [MapValue("x10^9/L")] TimesTenToNinePerLitre,
    [EnumMember(Value = "s")]                 [MapValue("s")] Seconds,
    [EnumMember(Value = "")]                  [MapValue("")] Empty,
}
