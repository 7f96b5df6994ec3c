/*
 * Pairs a valid-model string array with an array of invalid callback models, both stored as passed
 * without copying.
 */
namespace ELRETRA.DeviceCore.Transport.Protocol;

public class ProtocolCheckerModel
{
    public string[] ValidModel { get; }

    public string[] InvalidCallbackModels { get; }

    public ProtocolCheckerModel(string[] validModel, string[] invalidCallbackModels)
    {
        ValidModel = validModel;
        InvalidCallbackModels = invalidCallbackModels;
    }
}
