namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum QCValueAddStatus {
        
        [EnumMember(Value = @"QCTestCreated")]
        QCTestCreated = 0,
        
        [EnumMember(Value = @"QCTestUpdated")]
        QCTestUpdated = 1,
        
        [EnumMember(Value = @"DeviceNotFound")]
        DeviceNotFound = 2,
        
        [EnumMember(Value = @"QCTestNotFound")]
        QCTestNotFound = 3,
        
        [EnumMember(Value = @"QCValueNotValid")]
        QCValueNotValid = 4,
        
        [EnumMember(Value = @"QCValueNotSavedDueToLicenseLimitation")]
        QCValueNotSavedDueToLicenseLimitation = 5,
        
        [EnumMember(Value = @"QcValueSaved")]
        QcValueSaved = 6,
        
        [EnumMember(Value = @"WarningThresholdExceeded")]
        WarningThresholdExceeded = 7,
        
        [EnumMember(Value = @"InvalidZoneChanged")]
        InvalidZoneChanged = 8,
    }
}
