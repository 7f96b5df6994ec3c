namespace ELRETRA.DeviceConnector.Core.Client {
    using System.Runtime.Serialization;
    

    /// <summary>
    /// Answer to a saved patient result; only ValueSaved marks the test as sent.
    /// </summary>
    public enum SaveValueStatus {
        
        [EnumMember(Value = @"ValueSaved")]
        ValueSaved = 0,
        
        [EnumMember(Value = @"DeviceNotFound")]
        DeviceNotFound = 1,
    }
}
