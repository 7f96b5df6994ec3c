using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ELRETRA.DeviceConnector.Core.Client
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ResultType
    {

        [System.Runtime.Serialization.EnumMember(Value = @"Hemoglobin")]
        Hemoglobin = 0,


        [System.Runtime.Serialization.EnumMember(Value = @"Hematocrit")]
        Hematocrit = 1,


        [System.Runtime.Serialization.EnumMember(Value = @"HbA1c")]
        HbA1c = 2,


        [System.Runtime.Serialization.EnumMember(Value = @"INR")]
        INR = 3,


        [System.Runtime.Serialization.EnumMember(Value = @"INRc")]
        INRc = 4,


        [System.Runtime.Serialization.EnumMember(Value = @"Glucose")]
        Glucose = 5,


        [System.Runtime.Serialization.EnumMember(Value = @"Lactate")]
        Lactate = 6,


        [System.Runtime.Serialization.EnumMember(Value = @"WhiteBloodCellCount")]
        WhiteBloodCellCount = 7,


        [System.Runtime.Serialization.EnumMember(Value = @"RedBloodCellCount")]
        RedBloodCellCount = 8,


        [System.Runtime.Serialization.EnumMember(Value = @"PlateletCount")]
        PlateletCount = 9,


        [System.Runtime.Serialization.EnumMember(Value = @"PDW")]
        PDW = 10,


        [System.Runtime.Serialization.EnumMember(Value = @"MeanPlateletVolume")]
        MeanPlateletVolume = 11,


        [System.Runtime.Serialization.EnumMember(Value = @"P_LCR")]
        P_LCR = 12,


        [System.Runtime.Serialization.EnumMember(Value = @"MeanCellVolume")]
        MeanCellVolume = 13,


        [System.Runtime.Serialization.EnumMember(Value = @"MeanCellHemoglobin")]
        MeanCellHemoglobin = 14,


        [System.Runtime.Serialization.EnumMember(Value = @"MeanCellHemoglobinConcentration")]
        MeanCellHemoglobinConcentration = 15,


        [System.Runtime.Serialization.EnumMember(Value = @"RDW_CV")]
        RDW_CV = 16,


        [System.Runtime.Serialization.EnumMember(Value = @"RDW_SD")]
        RDW_SD = 17,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteNeutrophilCount")]
        AbsoluteNeutrophilCount = 18,


        [System.Runtime.Serialization.EnumMember(Value = @"NeutrophilPercentage")]
        NeutrophilPercentage = 19,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteLymphocyteCount")]
        AbsoluteLymphocyteCount = 20,


        [System.Runtime.Serialization.EnumMember(Value = @"LymphocytePercentage")]
        LymphocytePercentage = 21,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteMonocyteCount")]
        AbsoluteMonocyteCount = 22,


        [System.Runtime.Serialization.EnumMember(Value = @"MonocytePercentage")]
        MonocytePercentage = 23,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteEosinophilCount")]
        AbsoluteEosinophilCount = 24,


        [System.Runtime.Serialization.EnumMember(Value = @"EosinophilPercentage")]
        EosinophilPercentage = 25,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteBasophilCount")]
        AbsoluteBasophilCount = 26,


        [System.Runtime.Serialization.EnumMember(Value = @"BasophilPercentage")]
        BasophilPercentage = 27,


        [System.Runtime.Serialization.EnumMember(Value = @"LacticAcid")]
        LacticAcid = 28,


        [System.Runtime.Serialization.EnumMember(Value = @"BacterialInfectionScore")]
        BacterialInfectionScore = 29,


        [System.Runtime.Serialization.EnumMember(Value = @"ViralInfectionScore")]
        ViralInfectionScore = 30,


        [System.Runtime.Serialization.EnumMember(Value = @"SeverityRiskScore")]
        SeverityRiskScore = 31,


        [System.Runtime.Serialization.EnumMember(Value = @"BacterialInfectionProbability")]
        BacterialInfectionProbability = 32,


        [System.Runtime.Serialization.EnumMember(Value = @"ViralInfectionProbability")]
        ViralInfectionProbability = 33,


        [System.Runtime.Serialization.EnumMember(Value = @"SeverityRiskProbability")]
        SeverityRiskProbability = 34,


        [System.Runtime.Serialization.EnumMember(Value = @"MixedCellPercentage ")]
        MixedCellPercentage = 35,


        [System.Runtime.Serialization.EnumMember(Value = @"AbsoluteMixedCellCount ")]
        AbsoluteMixedCellCount = 36,


        [System.Runtime.Serialization.EnumMember(Value = @"W_SMV")]
        W_SMV = 37,


        [System.Runtime.Serialization.EnumMember(Value = @"W_LMV")]
        W_LMV = 38,


        [System.Runtime.Serialization.EnumMember(Value = @"Prothrombin Time")]
        ProthrombinTime = 39,


        [System.Runtime.Serialization.EnumMember(Value = @"Pregnancy")]
        Pregnancy = 40,


        [System.Runtime.Serialization.EnumMember(Value = @"SarsCov2")]
        SarsCov2 = 41,

    }

}
