namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    /// <summary>
    /// Unlock state of an analyser as the server holds it; Unlocking asks the connector to send an
    /// unlock command.
    /// </summary>
    public enum UnlockDeviceStatusResponseStatus {
        
        [EnumMember(Value = @"Locked")]
        Locked = 0,
        
        [EnumMember(Value = @"Unlocking")]
        Unlocking = 1,
        
        [EnumMember(Value = @"Unlocked")]
        Unlocked = 2,
    }
}
