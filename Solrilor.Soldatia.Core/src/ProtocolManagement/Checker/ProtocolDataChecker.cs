namespace Solrilor.Soldatia.Core.ProtocolManagement.Checker;

/// <summary>
/// Represents a supported checker encoding class
/// List:
/// <see cref="UTF8"/>
/// <see cref="ASCII"/>
/// </summary>
public class EncodingSupported
{
    private readonly System.Text.Encoding _encoding;

    private EncodingSupported(string encodingName)
    {
        // "utf-8" and "ascii" are built in on .NET 6, so no encoding provider has to be
        // registered.
        _encoding = System.Text.Encoding.GetEncoding(encodingName);
    }

    public byte[] GetBytes(string data)
    {
        return _encoding.GetBytes(data);
    }

    public static EncodingSupported UTF8 { get; } = new("utf-8");
    public static EncodingSupported ASCII { get; } = new("ascii");
}

/// <summary>
/// Apply data checker for verify a message received is valid for next communication process
/// Per example, if a protocol message request is an ACK, we need apply a checker model for ACK
/// </summary>
public class ProtocolDataChecker
{
    private readonly byte[][] _validData;
    private readonly ProtocolDataChecker[]? _invalidCallbackModelsChecker;
    private readonly Action? _deviceCheckerNotMatchCallback;
    /// <summary>
    /// One flag per valid model. A flag is set when its model is seen and is never cleared, so
    /// matches add up across messages.
    /// </summary>
    private bool[] _valid;

    /// <summary>
    /// Verify a valid data checker
    /// </summary>
    /// <param name="validateModel">Which data need check on communication</param>
    /// <param name="encoding">Characters encoding</param>
    private ProtocolDataChecker(string validateModel, EncodingSupported? encoding = null)
    {
        // Used only for single-model invalid checkers built by the public constructor.
        encoding ??= EncodingSupported.UTF8;
        _validData = new[] {encoding.GetBytes(validateModel)};
        _valid = new bool[1];
    }

    /// <summary>
    /// Verify a valid data model checker
    /// Can be verified more than one result data model like a poll net device could have more than one id or addresses
    /// if this checker receive one of this models, the message received will be valid for device checking.
    /// </summary>
    /// <param name="validateModel">Which data models need check on communication</param>>
    /// <param name="invalidCallbackModels">Invalid models that can be checked when a valid model does not match
    /// useful for checking incompatibility in device protocols. For this scenario use a deviceCheckerNotMatchCallback </param>>
    /// <param name="deviceCheckerNotMatchCallback">Optional callback method, that can be called when a invalid model is received. Per example a auth for invalid user id</param>>
    /// <param name="encoding">Characters encoding</param>
    public ProtocolDataChecker(string[] validateModel, string[]? invalidCallbackModels = null, Action? deviceCheckerNotMatchCallback = null, EncodingSupported? encoding = null)
    {
        encoding ??= EncodingSupported.UTF8;
        _validData = validateModel.Select(encoding.GetBytes).ToArray();
        _valid = new bool[_validData.Length];
        // The not-match callback is kept only when invalid models are given; otherwise it is
        // ignored.
        if (invalidCallbackModels != null && invalidCallbackModels.Length != 0)
        {
            _invalidCallbackModelsChecker = invalidCallbackModels.Select((x) => new ProtocolDataChecker(x, encoding)).ToArray();
            _deviceCheckerNotMatchCallback = deviceCheckerNotMatchCallback;
        }
    }

    /// <summary>
    /// True once any valid model has been seen, across this and earlier messages. An
    /// invalid-model match runs both callbacks, but only when the valid check fails.
    /// </summary>
    internal bool Check(ProtocolMessage message, Action? invalidModelAction = null)
    {
        // An object-only message has empty RawInput and never counts as a match.
        if (message.RawInput.IsEmpty) // sanity check
        {
            return false;
        }

        var result = IsValidWithModel(message);
        if (!result && _invalidCallbackModelsChecker != null &&
            _invalidCallbackModelsChecker.Length != 0 &&
            _invalidCallbackModelsChecker.Any(x => x.IsValidWithModel(message)))
        {
            _deviceCheckerNotMatchCallback?.Invoke();
            if (invalidModelAction != null)
            {
                invalidModelAction();
            }
        }

        return result;
    }

    private bool IsValidWithModel(ProtocolMessage message)
    {
        for (var i = 0; i < _validData.Length; i++)
        {
            var data = _validData[i].AsSpan();
            if (message.RawInput.Length >= data.Length)
            {
                var inputSpan = message.RawInput.Span; 
                // Searches every offset for the model bytes, so for input "xxAByy" the model "AB"
                // matches at offset 2.
                for (var j = 0; j <= inputSpan.Length; j++)
                {
                    if (data.Length + j > inputSpan.Length)
                    {
                        break;
                    }

                    // The length is just data.Length; the slice is compared with the model at
                    // offset j.
                    var window = inputSpan.Slice(j, (data.Length + j) - (j));
                    if (data.SequenceEqual(window))
                    {
                        _valid[i] = true;
                        break;
                    }
                }
            }
        }

        // Any one model seen is enough. With no models every message counts as a match.
        return _valid.Length == 0 || _valid.Any(x => x);
    }
}
