namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum DeviceType {
        
        [EnumMember(Value = @"HemoControl")]
        HemoControl = 0,
        
        [EnumMember(Value = @"HemoControlDM")]
        HemoControlDM = 1,
        
        [EnumMember(Value = @"QuoTest")]
        QuoTest = 2,
        
        [EnumMember(Value = @"QuoLab")]
        QuoLab = 3,
        
        [EnumMember(Value = @"DiaSpect")]
        DiaSpect = 4,
        
        [EnumMember(Value = @"DiaSpectEnhanced")]
        DiaSpectEnhanced = 5,
        
        [EnumMember(Value = @"MicroINRLink")]
        MicroINRLink = 6,
        
        [EnumMember(Value = @"MicroINRUS")]
        MicroINRUS = 7,
        
        [EnumMember(Value = @"BiosenCLine")]
        BiosenCLine = 8,
        
        [EnumMember(Value = @"MiraVo")]
        MiraVo = 9,
        
        [EnumMember(Value = @"Compolab")]
        Compolab = 10,
        
        [EnumMember(Value = @"CompolabPlus")]
        CompolabPlus = 11,
        
        [EnumMember(Value = @"Consult")]
        Consult = 12,
        
        [EnumMember(Value = @"HemoVet")]
        HemoVet = 13,
        
        [EnumMember(Value = @"HemoVetDM")]
        HemoVetDM = 14,
        
        [EnumMember(Value = @"TELROZOResponse")]
        TELROZOResponse = 15,
        
        [EnumMember(Value = @"Telrivel")]
        Telrivel = 16,
        
        [EnumMember(Value = @"PocH100i")]
        PocH100i = 17,
        
        [EnumMember(Value = @"XpreciaPrime")]
        XpreciaPrime = 18,
        
        [EnumMember(Value = @"Lis")]
        Lis = 19,
        
        [EnumMember(Value = @"His")]
        His = 20,

        [EnumMember(Value = @"DevTestDevice")]
        DevTestDevice = 21,
    }
}
