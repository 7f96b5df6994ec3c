/*
 * Layout preferences; Language is checked by the LanguagesValid attribute.
 */
using System.ComponentModel.DataAnnotations;
using ELRETRA.DeviceConnector.Mobile.Components.Layout;

namespace ELRETRA.DeviceConnector.Mobile.Data.Settings;

public class LayoutSettings
{
    [LanguagesValid(false)]
    public string? Language { get; set; }
}
