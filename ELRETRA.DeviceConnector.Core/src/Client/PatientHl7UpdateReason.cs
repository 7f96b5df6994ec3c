namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum PatientHl7UpdateReason {
        
        [EnumMember(Value = @"Timeout")]
        Timeout = 0,
        
        [EnumMember(Value = @"List")]
        List = 1,
        
        [EnumMember(Value = @"Register")]
        Register = 2,
        
        [EnumMember(Value = @"Update")]
        Update = 3,
        
        [EnumMember(Value = @"Transfer")]
        Transfer = 4,
        
        [EnumMember(Value = @"Discharge")]
        Discharge = 5,
    }
}
