namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum PoctErrorAcknowledgementDetail {
        
        [EnumMember(Value = @"MessageAccepted")]
        MessageAccepted = 0,
        
        [EnumMember(Value = @"ObjectSequenceError")]
        ObjectSequenceError = 1,
        
        [EnumMember(Value = @"RequiredFieldMissing")]
        RequiredFieldMissing = 2,
        
        [EnumMember(Value = @"DataTypeError")]
        DataTypeError = 3,
        
        [EnumMember(Value = @"TableValueNotFound")]
        TableValueNotFound = 4,
        
        [EnumMember(Value = @"UnsuportedFieldValue")]
        UnsuportedFieldValue = 5,
        
        [EnumMember(Value = @"UnsuportedVersionId")]
        UnsuportedVersionId = 6,
        
        [EnumMember(Value = @"ApplicationInternalError")]
        ApplicationInternalError = 7,
    }
}
