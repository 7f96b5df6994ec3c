/*
 * Keys extension definitions by name and turns raw operator extension values into device-ready
 * strings by running each definition's DecodeToDevice.
 */
using System.Collections.Generic;
using System.Linq;

namespace ELRETRA.DeviceCore.Operators;

public class DeviceOperatorExtensionDictionary : Dictionary<string, DeviceOperatorExtensionDefinition>
{
    public Dictionary<string, string> GetDecodedExtensions(List<(string, string)> extensions)
    {
        var decodedExtensions = new Dictionary<string, string>();
        foreach (var extensionDefinition in this)
        {
            // Takes the first pair with a matching key. When no pair matches, the default tuple
            // supplies a null value.
            var extensionValue = extensions.FirstOrDefault(e => e.Item1 == extensionDefinition.Key).Item2;

            // Constant fields, and required fields with no value, are decoded from an empty string
            // and always added, even when the result is empty. Other fields are added only when
            // their decoded value is non-empty.
            if (extensionDefinition.Value.FieldType == OperatorExtensionFieldType.Constant
                || (string.IsNullOrEmpty(extensionValue) &&
                    extensionDefinition.Value.RequiredRule == OperatorExtensionFieldRequireRule.Required))
            {
                decodedExtensions.Add(extensionDefinition.Key,
                    extensionDefinition.Value.DecodeToDevice(string.Empty));
            }
            else
            {
                var decodedValue = extensionDefinition.Value.DecodeToDevice(extensionValue);
                if (!string.IsNullOrEmpty(decodedValue))
                {
                    decodedExtensions.Add(extensionDefinition.Key, decodedValue);
                }
            }
        }

        return decodedExtensions;
    }
}
