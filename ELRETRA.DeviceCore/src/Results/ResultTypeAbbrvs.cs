/*
 * Gives the short display label for each listed result type, in a read-only static table built
 * once when the type is initialized.
 */
using System.Collections.Generic;

namespace ELRETRA.DeviceCore.Results;

public static class ResultTypeAbbrvs
{
    /// <summary>
    /// Labels are not unique: the score and the probability variants of bacterial, viral and
    /// severity results share "Bacterial", "Viral" and "Severity", so a label alone cannot recover
    /// its result type. A type missing from the table makes the indexer throw KeyNotFoundException,
    /// so TryGetValue is needed wherever a type may be absent. LacticAcid and Lactate get the
    /// distinct labels "Lac" and "Lact".
    /// </summary>
    public static readonly IReadOnlyDictionary<ResultType, string> Abbreviations = new Dictionary<ResultType, string>
    {
        { ResultType.Hemoglobin, "Hgb" },
        { ResultType.Hematocrit, "Hct" },
        { ResultType.HbA1c, "HbA1c" },
        { ResultType.INR, "INR" },
        { ResultType.INRc, "INRc" },
        { ResultType.Glucose, "Glu" },
        { ResultType.Lactate, "Lact" },
        { ResultType.WhiteBloodCellCount, "WBC" },
        { ResultType.RedBloodCellCount, "RBC" },
        { ResultType.PlateletCount, "PLT" },
        { ResultType.MeanCellVolume, "MCV" },
        { ResultType.MeanCellHemoglobin, "MCH" },
        { ResultType.MeanCellHemoglobinConcentration, "MCHC" },
        { ResultType.RDW_CV, "RDW" },
        { ResultType.AbsoluteNeutrophilCount, "Neut" },
        { ResultType.NeutrophilPercentage, "Neut%" },
        { ResultType.AbsoluteLymphocyteCount, "Lymp" },
        { ResultType.LymphocytePercentage, "Lymp%" },
        { ResultType.AbsoluteMonocyteCount, "Mono" },
        { ResultType.MonocytePercentage, "Mono%" },
        { ResultType.AbsoluteEosinophilCount, "Eos" },
        { ResultType.EosinophilPercentage, "Eos%" },
        { ResultType.AbsoluteBasophilCount, "Baso" },
        { ResultType.BasophilPercentage, "Baso%" },
        { ResultType.LacticAcid, "Lac" },
        { ResultType.BacterialInfectionScore, "Bacterial" },
        { ResultType.BacterialInfectionProbability, "Bacterial" },
        { ResultType.ViralInfectionScore, "Viral" },
        { ResultType.ViralInfectionProbability, "Viral" },
        { ResultType.SeverityRiskScore, "Severity" },
        { ResultType.SeverityRiskProbability, "Severity" },
        { ResultType.MixedCellPercentage, "MXD%" },
        { ResultType.AbsoluteMixedCellCount, "MXD#" },
        { ResultType.RDW_SD, "RDW-SD"},
        { ResultType.PDW, "PWD"},
        { ResultType.MeanPlateletVolume, "MPV"},
        { ResultType.P_LCR, "P-LCR"},
        { ResultType.W_LMV, "W-LMV"},
        { ResultType.W_SMV, "W-SMV"},
        { ResultType.ProthrombinTime, "PT"}
    };
}
