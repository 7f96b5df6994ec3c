/*
 * Represents a condition written as "key->value" that holds when an extensions dictionary maps the
 * key to exactly that value.
 */
using System;
using System.Collections.Generic;

namespace ELRETRA.DeviceCore.Operators;

public class OperatorExtensionRequiredWhenRule
{
    public string RuleSet { get; }
    private readonly string _ruleExtensionKey;
    private readonly string _ruleExtensionValue;

    public OperatorExtensionRequiredWhenRule(string ruleSet)
    {
        if (string.IsNullOrEmpty(ruleSet))
        {
            throw new ArgumentException("'ruleSet' cannot be null or empty.", nameof(ruleSet));
        }

        RuleSet = ruleSet;
        // For "Mode->Manual" the key is "Mode" and the value is "Manual". Any text after a second
        // "->" is ignored.
        var split = ruleSet.Split("->");
        _ruleExtensionKey = split[0];
        _ruleExtensionValue = split[1];
    }

    public bool CheckRule(Dictionary<string, string> extensions)
    {
        return extensions.TryGetValue(_ruleExtensionKey, out var val) && _ruleExtensionValue == val;
    }
}
