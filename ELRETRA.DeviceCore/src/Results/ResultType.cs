/*
 * Lists result types, each with an EnumMember string that GetEnumByMember matches
 * case-insensitively and a MapValue string that LinqToDB stores and GetMapValue returns. For
 * single-word members the two strings match. For most multiword members, EnumMember keeps the
 * identifier spelling while MapValue holds spaced display text. Every EnumMember string is
 * distinct, which matters because GetEnumByMember returns the first field that matches.
 */
using System.Runtime.Serialization;
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Results;

public enum ResultType
{
    [EnumMember(Value = "Hemoglobin")][MapValue(Value = "Hemoglobin")] Hemoglobin,
    [EnumMember(Value = "Hematocrit")][MapValue(Value = "Hematocrit")] Hematocrit,
    [EnumMember(Value = "HbA1c")][MapValue(Value = "HbA1c")] HbA1c,
    /// <summary>
    /// INR and INRc differ only by the final letter, and matching is on the whole string, so "inr"
    /// never resolves to INRc.
    /// </summary>
    [EnumMember(Value = "INR")][MapValue(Value = "INR")] INR,
    [EnumMember(Value = "INRc")][MapValue(Value = "INRc")] INRc,
    [EnumMember(Value = "Glucose")][MapValue(Value = "Glucose")] Glucose,
    [EnumMember(Value = "Lactate")][MapValue(Value = "Lactate")] Lactate,
    /// <summary>
    /// Example: GetEnumByMember&lt;ResultType&gt;("whitebloodcellcount") returns this member, while
    /// GetMapValue gives "White Blood Cell Count"; passing that display text to the parser throws.
    /// </summary>
    [EnumMember(Value = "WhiteBloodCellCount")][MapValue(Value = "White Blood Cell Count")] WhiteBloodCellCount,
    [EnumMember(Value = "RedBloodCellCount")][MapValue(Value = "Red Blood Cell Count")] RedBloodCellCount,
    [EnumMember(Value = "PlateletCount")][MapValue(Value = "Platelet Count")] PlateletCount,
    /// <summary>
    /// Here the parse string is the abbreviation and the mapped text is the long name, so neither
    /// can stand in for the other.
    /// </summary>
    [EnumMember(Value = "PDW")][MapValue(Value = "Distribution Width Of Platelets")] PDW,
    [EnumMember(Value = "MeanPlateletVolume")][MapValue(Value = "Mean Platelet Volume")] MeanPlateletVolume,
    /// <summary>
    /// Underscored members such as P_LCR, RDW_CV, RDW_SD, W_SMV and W_LMV parse only by that exact
    /// spelling, underscore included.
    /// </summary>
    [EnumMember(Value = "P_LCR")][MapValue(Value = "Platelet-Large Cell Ratio")] P_LCR,
    [EnumMember(Value = "MeanCellVolume")][MapValue(Value = "Mean Cell Volume")] MeanCellVolume,
    [EnumMember(Value = "MeanCellHemoglobin")][MapValue(Value = "Mean Cell Hemoglobin")] MeanCellHemoglobin,
    [EnumMember(Value = "MeanCellHemoglobinConcentration")][MapValue(Value = "Mean Cell Hemoglobin Concentration")] MeanCellHemoglobinConcentration,
    [EnumMember(Value = "RDW_CV")][MapValue(Value = "RDW-CV (RBC Distribution Width)")] RDW_CV,
    [EnumMember(Value = "RDW_SD")][MapValue(Value = "Distribution Width Of Erythrocytes, Standard Deviation")] RDW_SD,
    [EnumMember(Value = "AbsoluteNeutrophilCount")][MapValue(Value = "Absolute Neutrophil Count")] AbsoluteNeutrophilCount,
    [EnumMember(Value = "NeutrophilPercentage")][MapValue(Value = "Neutrophil Percentage")] NeutrophilPercentage,
    [EnumMember(Value = "AbsoluteLymphocyteCount")][MapValue(Value = "Absolute Lymphocyte Count")] AbsoluteLymphocyteCount,
    [EnumMember(Value = "LymphocytePercentage")][MapValue(Value = "Lymphocyte Percentage")] LymphocytePercentage,
    [EnumMember(Value = "AbsoluteMonocyteCount")][MapValue(Value = "Absolute Monocyte Count")] AbsoluteMonocyteCount,
    [EnumMember(Value = "MonocytePercentage")][MapValue(Value = "Monocyte Percentage")] MonocytePercentage,
    [EnumMember(Value = "AbsoluteEosinophilCount")][MapValue(Value = "Absolute Eosinophil Count")] AbsoluteEosinophilCount,
    [EnumMember(Value = "EosinophilPercentage")][MapValue(Value = "Eosinophil Percentage")] EosinophilPercentage,
    [EnumMember(Value = "AbsoluteBasophilCount")][MapValue(Value = "Absolute Basophil Count")] AbsoluteBasophilCount,
    [EnumMember(Value = "BasophilPercentage")][MapValue(Value = "Basophil Percentage")] BasophilPercentage,
    /// <summary>
    /// This member is separate from Lactate and has its own strings, so the two never resolve to
    /// the same value.
    /// </summary>
    [EnumMember(Value = "LacticAcid")][MapValue(Value = "Lactic Acid")] LacticAcid,
    [EnumMember(Value = "BacterialInfectionScore")][MapValue(Value = "Bacterial Infection Score")] BacterialInfectionScore,
    [EnumMember(Value = "ViralInfectionScore")][MapValue(Value = "Viral Infection Score")] ViralInfectionScore,
    [EnumMember(Value = "SeverityRiskScore")][MapValue(Value = "Severity Risk Score")] SeverityRiskScore,
    [EnumMember(Value = "BacterialInfectionProbability")][MapValue(Value = "Bacterial Infection Probability")] BacterialInfectionProbability,
    [EnumMember(Value = "ViralInfectionProbability")][MapValue(Value = "Viral Infection Probability")] ViralInfectionProbability,
    [EnumMember(Value = "SeverityRiskProbability")][MapValue(Value = "Severity Risk Probability")] SeverityRiskProbability,
    [EnumMember(Value = "MixedCellPercentage ")][MapValue(Value = "Mixed Cell Percentage ")] MixedCellPercentage,
    [EnumMember(Value = "AbsoluteMixedCellCount ")][MapValue(Value = "Absolute Mixed Cell Count ")] AbsoluteMixedCellCount,
    [EnumMember(Value = "W_SMV")][MapValue(Value = "Average Small White Blood Cell Volume")] W_SMV,
    [EnumMember(Value = "W_LMV")][MapValue(Value = "Average Large White Blood Cell Volume")] W_LMV,
    /// <summary>
    /// Unlike the other multiword members, the parse string here contains a space and is identical
    /// to the mapped text.
    /// </summary>
    [EnumMember(Value = "Prothrombin Time")][MapValue(Value = "Prothrombin Time")] ProthrombinTime,
}
