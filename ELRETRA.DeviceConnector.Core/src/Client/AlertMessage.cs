namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.16.1.0 (NJsonSchema v10.7.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum AlertMessage {
        
        [EnumMember(Value = @"TestOutOfRange")]
        TestOutOfRange = 0,
        
        [EnumMember(Value = @"TestOutOfDeviceScope")]
        TestOutOfDeviceScope = 1,
        
        [EnumMember(Value = @"TestOperatorNotValidateWithList")]
        TestOperatorNotValidateWithList = 2,
        
        [EnumMember(Value = @"PatientCannotBeUsedBecauseOfIdMaxLength")]
        PatientCannotBeUsedBecauseOfIdMaxLength = 3,
        
        [EnumMember(Value = @"QCFailed")]
        QCFailed = 4,
        
        [EnumMember(Value = @"QCOperatorNotValidateWithList")]
        QCOperatorNotValidateWithList = 5,
        
        [EnumMember(Value = @"OperatorCannotBeUsedBecauseOfIdMaxLength")]
        OperatorCannotBeUsedBecauseOfIdMaxLength = 6,
        
        [EnumMember(Value = @"OperatorCertificateExpiring")]
        OperatorCertificateExpiring = 7,
        
        [EnumMember(Value = @"DeviceDisconnected")]
        DeviceDisconnected = 8,
        
        [EnumMember(Value = @"DeviceCannotBeConnectedDueToSerialNumberDuplicated")]
        DeviceCannotBeConnectedDueToSerialNumberDuplicated = 9,
        
        [EnumMember(Value = @"DeviceDisconnectedIncompatibleSerialNumber")]
        DeviceDisconnectedIncompatibleSerialNumber = 10,
        
        [EnumMember(Value = @"DeviceSynchronizedIsDifferentThanSelected")]
        DeviceSynchronizedIsDifferentThanSelected = 11,
        
        [EnumMember(Value = @"QCMaterialExpiring")]
        QCMaterialExpiring = 12,
        
        [EnumMember(Value = @"TestMaterialExpiring")]
        TestMaterialExpiring = 13,
        
        [EnumMember(Value = @"DeviceTestDenied")]
        DeviceTestDenied = 14,
        
        [EnumMember(Value = @"DeviceUncertifiedOperator")]
        DeviceUncertifiedOperator = 15,
        
        [EnumMember(Value = @"DeviceAnalyzerLocked")]
        DeviceAnalyzerLocked = 16,
        
        [EnumMember(Value = @"DeviceAnalyzerUnlocked")]
        DeviceAnalyzerUnlocked = 17,
        
        [EnumMember(Value = @"DeviceRebootRequired")]
        DeviceRebootRequired = 18,
        
        [EnumMember(Value = @"DeviceHDAlert")]
        DeviceHDAlert = 19,
        
        [EnumMember(Value = @"DeviceHDWarning")]
        DeviceHDWarning = 20,
        
        [EnumMember(Value = @"DeviceTemperatureAlert")]
        DeviceTemperatureAlert = 21,
        
        [EnumMember(Value = @"DeviceQCLotAdded")]
        DeviceQCLotAdded = 22,
        
        [EnumMember(Value = @"DeviceQCVerificationFailed")]
        DeviceQCVerificationFailed = 23,
        
        [EnumMember(Value = @"DeviceQCVerificationPassed")]
        DeviceQCVerificationPassed = 24,
        
        [EnumMember(Value = @"DeviceRemoteService")]
        DeviceRemoteService = 25,
        
        [EnumMember(Value = @"DeviceVersionUpdated")]
        DeviceVersionUpdated = 26,
        
        [EnumMember(Value = @"DeviceElectronicQCFailed")]
        DeviceElectronicQCFailed = 27,
        
        [EnumMember(Value = @"DeviceElectronicQCPassed")]
        DeviceElectronicQCPassed = 28,
        
        [EnumMember(Value = @"TestHasNoValue")]
        TestHasNoValue = 29,
        
        [EnumMember(Value = @"TestAbnormal")]
        TestAbnormal = 30,
        
        [EnumMember(Value = @"TestUndesirable")]
        TestUndesirable = 31,
        
        [EnumMember(Value = @"RawMessage")]
        RawMessage = 32,
        
        [EnumMember(Value = @"ConnectorOutdated")]
        ConnectorOutdated = 33,
        
        [EnumMember(Value = @"LicenseExpiring")]
        LicenseExpiring = 34,
        
        [EnumMember(Value = @"DeviceInstrumentStatus")]
        DeviceInstrumentStatus = 35,
    }
}
