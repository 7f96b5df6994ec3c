using System.ComponentModel.DataAnnotations;
using ELRETRA.DeviceConnector.Mobile.Languages;

namespace ELRETRA.DeviceConnector.Mobile.Components.Layout;

/// <summary>
/// The value must be the code of one of <see cref="LanguagesStore.AllLanguages"/>; an empty value only where allowed.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public class LanguagesValidAttribute : ValidationAttribute
{
    private readonly bool _allowEmpty;

    public LanguagesValidAttribute(bool allowEmpty)
    {
        _allowEmpty = allowEmpty;
    }

    public override bool IsValid(object? value)
    {
        var code = value as string;
        if (string.IsNullOrEmpty(code))
            return _allowEmpty;

        return LanguagesStore.AllLanguages.Any(l => l.Code == code);
    }
}
