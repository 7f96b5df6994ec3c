/*
 * Describes one operator extension field: its type, an optional regex and length limit, a
 * requirement rule, a default value, conditional requirement rules and a converter to the device's
 * string form.
 */
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace ELRETRA.DeviceCore.Operators;

public class DeviceOperatorExtensionDefinition
{
    public const string METHODS_ALL_VALUE = "ALL";

    public OperatorExtensionFieldType FieldType { get; }
    public Regex ValidationFormat { get; }
    public int? MaxLength { get; }
    public OperatorExtensionFieldRequireRule RequiredRule { get; }
    public object DefaultValue { get; }
    public OperatorExtensionRequiredWhenRule[] RequiredWhenRules { get; init; }
    [JsonIgnore]
    public Func<string, string> DecodeToDevice { get; init; }

    public DeviceOperatorExtensionDefinition(
        OperatorExtensionFieldType fieldType,
        Regex validationFormat,
        int? maxLength,
        OperatorExtensionFieldRequireRule required = OperatorExtensionFieldRequireRule.NotRequired,
        object defaultValue = null)
    {
        FieldType = fieldType;
        ValidationFormat = validationFormat;
        MaxLength = maxLength;
        RequiredRule = required;
        DefaultValue = defaultValue;
    }

    /// <summary>
    /// A null ValidationFormat accepts every value, and MaxLength is not checked here.
    /// </summary>
    public bool Validate(string value) => ValidationFormat?.IsMatch(value) ?? true;
}
