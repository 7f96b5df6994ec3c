namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum OrderMessageType {
        
        [EnumMember(Value = @"ORM")]
        ORM = 0,
        
        [EnumMember(Value = @"OMG")]
        OMG = 1,
        
        [EnumMember(Value = @"OML")]
        OML = 2,
    }
}
