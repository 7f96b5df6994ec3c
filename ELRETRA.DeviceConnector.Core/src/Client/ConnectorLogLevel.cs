namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ConnectorLogLevel {
        
        [EnumMember(Value = @"Verbose")]
        Verbose = 0,
        
        [EnumMember(Value = @"Debug")]
        Debug = 1,
        
        [EnumMember(Value = @"Information")]
        Information = 2,
        
        [EnumMember(Value = @"Warning")]
        Warning = 3,
        
        [EnumMember(Value = @"Error")]
        Error = 4,
        
        [EnumMember(Value = @"Fatal")]
        Fatal = 5,
    }
}
