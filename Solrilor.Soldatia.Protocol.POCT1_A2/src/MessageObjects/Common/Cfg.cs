/*
 * Maps a CFG configuration element to and from XML through System.Xml.Serialization, with one
 * property per CFG.* child element. Each property's value is its own small wrapper type derived
 * from St, so every child element gets its own type and element name. Objects come from
 * XmlSerializer through the parameterless constructor, or from code through the all-optional
 * string constructor. That constructor wraps each non-empty argument and leaves the rest null.
 * XmlSerializer omits null element properties when writing and leaves them null when the element
 * is absent on reading, so a partial CFG stays partial both ways.
 */
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.SimpleTypes;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;


    
/// <summary>
/// Root name used when a Cfg is serialized on its own; when Cfg sits inside another serialized
/// type, that type's own attribute on the containing member sets the element name instead.
/// </summary>
[XmlRoot(ElementName = "CFG")]
public class Cfg
{
    /// <summary>
    /// Every property follows the same rule: the XmlElement name is the exact wire name, and a null
    /// value means the element is not written at all. Changing a name here breaks reading of
    /// existing messages that use the old name.
    /// </summary>
    [XmlElement(ElementName = "CFG.gen_date_format")]
    public CfgGenDateFormat CfgGenDateFormat { get; init; }
    [XmlElement(ElementName = "CFG.gen_device_name")]
    public CfgGenDeviceName CfgGenDeviceName { get; init; }
    /// <summary>
    /// CFG.gen_language and CFG.language_cd further down are separate elements with separate
    /// properties; nothing here keeps them consistent, so a sender may fill either, both or
    /// neither.
    /// </summary>
    [XmlElement(ElementName = "CFG.gen_language")]
    public CfgGenLanguage CfgGenLanguage { get; init; }
    [XmlElement(ElementName = "CFG.gen_stat_options")]
    public CfgGenStatOptions CfgGenStatOptions { get; init; }
    [XmlElement(ElementName = "CFG.gen_time_format")]
    public CfgGenTimeFormat CfgGenTimeFormat { get; init; }              
    [XmlElement(ElementName = "CFG.cmt_list_visible")]
    public CfgCmtListVisible CfgCmtListVisible { get; init; }

    [XmlElement(ElementName = "CFG.cmt_editable")]
    public CfgCmtEditable CfgCmtEditable { get; init; }

    /// <summary>
    /// Primary and secondary units are independent properties; either can be null without the other
    /// being null.
    /// </summary>
    [XmlElement(ElementName = "CFG.meas_unit_primary")]
    public CfgMeasUnitPrimary CfgMeasUnitPrimary { get; init; }

    [XmlElement(ElementName = "CFG.meas_unit_secondary")]
    public CfgMeasUnitSecondary CfgMeasUnitSecondary { get; init; }

    /// <summary>
    /// The opr_* properties from here through opr_auto_logout_time form one group, and the pat_*
    /// group further down repeats the same enabled, optional, list-query and id-pattern layout
    /// under its own element names.
    /// </summary>
    [XmlElement(ElementName = "CFG.opr_enabled")]
    public CfgOprEnabled CfgOprEnabled { get; init; }

    [XmlElement(ElementName = "CFG.opr_optional")]
    public CfgOprOptional CfgOprOptional { get; init; }   
    
    [XmlElement(ElementName = "CFG.opr_list_query_enabled")]
    public CfgOprListQueryEnabled CfgOprListQueryEnabled { get; init; }
    /// <summary>
    /// The four opr_id_pattern_* elements travel together in a message but are stored
    /// independently, so a received CFG can carry, for example, a pattern string with no enabled
    /// flag; callers must handle each being null.
    /// </summary>
    [XmlElement(ElementName = "CFG.opr_id_pattern_enabled")]
    public CfgOprIdPatternEnabled CfgOprIdPatternEnabled { get; init; }

    [XmlElement(ElementName = "CFG.opr_id_pattern_check_char_case_enabled")]
    public CfgOprIdPatternCheckCharCaseEnabled CfgOprIdPatternCheckCharCaseEnabled { get; init; }
    [XmlElement(ElementName = "CFG.opr_id_pattern_wildcard_char")]
    public CfgOprIdPatternWildcardChar CfgOprIdPatternWildcardChar { get; init; }
    [XmlElement(ElementName = "CFG.opr_id_pattern_string")]
    public CfgOprIdPatternString CfgOprIdPatternString { get; init; }
    [XmlElement(ElementName = "CFG.opr_auto_logout_enabled")]
    public CfgOprAutoLogoutEnabled CfgOprAutoLogoutEnabled { get; init; }

    /// <summary>
    /// Stored as text in the wrapper like every other value here; no number or time parsing happens
    /// in this type.
    /// </summary>
    [XmlElement(ElementName = "CFG.opr_auto_logout_time")]
    public CfgOprAutoLogoutTime CfgOprAutoLogoutTime { get; init; }

    [XmlElement(ElementName = "CFG.lqc_list_query_enabled")]
    public CfgLqcListQueryEnabled CfgLqcListQueryEnabled { get; init; }
    /// <summary>
    /// The qclk_* properties from here through qclk_warn_time_period are one block of related
    /// elements; each still deserializes and serializes on its own.
    /// </summary>
    [XmlElement(ElementName = "CFG.qclk_enabled")]
    public CfgQclkEnabled CfgQclkEnabled { get; init; }

    [XmlElement(ElementName = "CFG.qclk_combination_type")]
    public CfgQclkCombinationType CfgQclkCombinationType { get; init; }
    [XmlElement(ElementName = "CFG.qclk_fail_count_to_lock")]
    public CfgQclkFailCountToLock CfgQclkFailCountToLock { get; init; }
    [XmlElement(ElementName = "CFG.qclk_clear_mode")]
    public CfgQclkClearMode CfgQclkClearMode { get; init; }

    [XmlElement(ElementName = "CFG.qclk_schedule_type")]
    public CfgQclkScheduleType CfgQclkScheduleType { get; init; }
    [XmlElement(ElementName = "CFG.qclk_due_day_time")]
    public CfgQclkDueDayTime CfgQclkDueDayTime { get; init; }

    /// <summary>
    /// Due and warn values come in matching pairs (num_pat_test and time_period for each); this
    /// type does not check that a warn value is below its due value.
    /// </summary>
    [XmlElement(ElementName = "CFG.qclk_due_num_pat_test")]
    public CfgQclkDueNumPatTest CfgQclkDueNumPatTest { get; init; }

    [XmlElement(ElementName = "CFG.qclk_due_time_period")]
    public CfgQclkDueTimePeriod CfgQclkDueTimePeriod { get; init; }

    [XmlElement(ElementName = "CFG.qclk_warn_num_pat_test")]
    public CfgQclkWarnNumPatTest CfgQclkWarnNumPatTest { get; init; }

    [XmlElement(ElementName = "CFG.qclk_warn_time_period")]
    public CfgQclkWarnTimePeriod CfgQclkWarnTimePeriod { get; init; }
    [XmlElement(ElementName = "CFG.rgt_list_query_enabled")]
    public CfgRgtListQueryEnabled CfgRgtListQueryEnabled { get; init; }

    [XmlElement(ElementName = "CFG.pat_enabled")]
    public CfgPatEnabled CfgPatEnabled { get; init; }
    [XmlElement(ElementName = "CFG.pat_optional")]
    public CfgPatOptional CfgPatOptional { get; init; }
    [XmlElement(ElementName = "CFG.pat_list_query_enabled")]
    public CfgPatListQueryEnabled CfgPatListQueryEnabled { get; init; }
    /// <summary>
    /// Carries the required-data-fields setting as a single text value; any splitting into separate
    /// fields is left to the code that reads it.
    /// </summary>
    [XmlElement(ElementName = "CFG.pat_required_data_fields")]
    public CfgPatRequiredDataFields CfgPatRequiredDataFields { get; init; }
    /// <summary>
    /// Mirrors opr_id_pattern_enabled and the three properties after it, under pat_* element names.
    /// </summary>
    [XmlElement(ElementName = "CFG.pat_id_pattern_enabled")]
    public CfgPatIdPatternEnabled CfgPatIdPatternEnabled { get; init; }

    [XmlElement(ElementName = "CFG.pat_id_pattern_check_char_case_enabled")]
    public CfgPatIdPatternCheckCharCaseEnabled CfgPatIdPatternCheckCharCaseEnabled { get; init; }
    [XmlElement(ElementName = "CFG.pat_id_pattern_wildcard_char")]
    public CfgPatIdPatternWildcardChar CfgPatIdPatternWildcardChar { get; init; }
    [XmlElement(ElementName = "CFG.pat_id_pattern_string")]
    public CfgPatIdPatternString CfgPatIdPatternString { get; init; }
    /// <summary>
    /// Self-test duration and reboot time are kept as received text, with no unit conversion.
    /// </summary>
    [XmlElement(ElementName = "CFG.selft_min_duration")]
    public CfgSelftMinDuration CfgSelftMinDuration { get; init; }
    [XmlElement(ElementName = "CFG.selft_reboot_time")]
    public CfgSelftRebootTime CfgSelftRebootTime { get; init; }

    /// <summary>
    /// The sync_* properties are independent flags and values; setting sync_auto_cycle does not
    /// require sync_auto_enabled to be present.
    /// </summary>
    [XmlElement(ElementName = "CFG.sync_after_test_enabled")]
    public CfgSyncAfterTestEnabled CfgSyncAfterTestEnabled { get; init; }
    [XmlElement(ElementName = "CFG.sync_auto_enabled")]
    public CfgSyncAutoEnabled CfgSyncAutoEnabled { get; init; }
    [XmlElement(ElementName = "CFG.sync_auto_cycle")]
    public CfgSyncAutoCycle CfgSyncAutoCycle { get; init; }
    /// <summary>
    /// CFG.logout_min is a different element from CFG.opr_auto_logout_time; both can appear in one
    /// message.
    /// </summary>
    [XmlElement(ElementName = "CFG.logout_min")]
    public CfgLogoutMin CfgLogoutMin { get; init; }
    [XmlElement(ElementName = "CFG.language_cd")]
    public CfgLanguageCd CfgLanguageCd { get; init; }
    [XmlElement(ElementName = "CFG.display_units_cd")]
    public CfgDisplayUnitsCd CfgDisplayUnitsCd { get; init; }
    
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor, and the optional-parameter overload
    /// below does not count as one. A plain new Cfg() also binds here, because C# prefers the
    /// overload that needs no default arguments; the result is the same, every property null.
    /// </summary>
    public Cfg()
    {
        
    }
    /// <summary>
    /// Intended for named arguments, such as new Cfg(cfgOprEnabled: "1", cfgPatEnabled: ""). That
    /// call yields an object with only CfgOprEnabled set, since the empty string is treated like
    /// null. Parameters follow the property order above. A new parameter added anywhere but the end
    /// shifts positional calls onto the wrong element without any compile error, because every
    /// parameter is a string.
    /// </summary>
    public Cfg(string? cfgGenDateFormat = null, 
        string? cfgGenDeviceName = null,
        string? cfgGenLanguage = null,
        string? cfgGenStatOptions = null,
        string? cfgGenTimeFormat = null,
        string? cfgCmtListVisible = null,
        string? cfgCmtEditable = null,
        string? cfgMeasUnitPrimary = null,
        string? cfgMeasUnitSecondary = null,
        string? cfgOprEnabled = null,
        string? cfgOprOptional = null,
        string? cfgOprListQueryEnabled = null,
        string? cfgOprIdPatternEnabled = null,
        string? cfgOprIdPatternCheckCharCaseEnabled = null,
        string? cfgOprIdPatternWildcardChar = null,
        string? cfgOprIdPatternString = null,
        string? cfgOprAutoLogoutEnabled = null,
        string? cfgOprAutoLogoutTime = null,
        string? cfgLqcListQueryEnabled = null,
        string? cfgQclkEnabled = null,
        string? cfgQclkCombinationType = null,
        string? cfgQclkFailCountToLock = null,
        string? cfgQclkClearMode = null,
        string? cfgQclkScheduleType = null,
        string? cfgQclkDueDayTime = null,
        string? cfgQclkDueNumPatTest = null,
        string? cfgQclkDueTimePeriod = null,
        string? cfgQclkWarnNumPatTest = null,
        string? cfgQclkWarnTimePeriod = null,
        string? cfgRgtListQueryEnabled = null,
        string? cfgPatEnabled = null,
        string? cfgPatOptional = null,
        string? cfgPatListQueryEnabled = null,
        string? cfgPatRequiredDataFields = null,
        string? cfgPatIdPatternEnabled = null,
        string? cfgPatIdPatternCheckCharCaseEnabled = null,
        string? cfgPatIdPatternWildcardChar = null,
        string? cfgPatIdPatternString = null,
        string? cfgSelftMinDuration = null,
        string? cfgSelftRebootTime = null,
        string? cfgSyncAfterTestEnabled = null,
        string? cfgSyncAutoEnabled = null,
        string? cfgSyncAutoCycle = null,
        string? cfgLogoutMin = null,
        string? cfgLanguageCd = null,
        string? cfgDisplayUnitsCd = null)
    {
        // Each assignment uses the same test. A null or empty argument leaves the property null,
        // so its element is omitted on write. Any other string, including one made only of spaces,
        // is wrapped unchanged and written.
        CfgGenDateFormat = string.IsNullOrEmpty(cfgGenDateFormat) ? null : new CfgGenDateFormat{V = cfgGenDateFormat};
        // A fresh wrapper is created for each property on each call, so two Cfg objects built from
        // the same strings share no wrapper instances.
        CfgGenDeviceName = string.IsNullOrEmpty(cfgGenDeviceName) ? null : new CfgGenDeviceName { V = cfgGenDeviceName };
        CfgGenLanguage = string.IsNullOrEmpty(cfgGenLanguage) ? null : new CfgGenLanguage { V = cfgGenLanguage };
        CfgGenStatOptions = string.IsNullOrEmpty(cfgGenStatOptions) ? null : new CfgGenStatOptions { V = cfgGenStatOptions };
        CfgGenTimeFormat = string.IsNullOrEmpty(cfgGenTimeFormat) ? null : new CfgGenTimeFormat { V = cfgGenTimeFormat };
        CfgCmtListVisible = string.IsNullOrEmpty(cfgCmtListVisible) ? null : new CfgCmtListVisible { V = cfgCmtListVisible };
        CfgCmtEditable = string.IsNullOrEmpty(cfgCmtEditable) ? null : new CfgCmtEditable { V = cfgCmtEditable };
        CfgMeasUnitPrimary = string.IsNullOrEmpty(cfgMeasUnitPrimary) ? null : new CfgMeasUnitPrimary { V = cfgMeasUnitPrimary };
        CfgMeasUnitSecondary = string.IsNullOrEmpty(cfgMeasUnitSecondary) ? null : new CfgMeasUnitSecondary { V = cfgMeasUnitSecondary };
        CfgOprEnabled = string.IsNullOrEmpty(cfgOprEnabled) ? null : new CfgOprEnabled { V = cfgOprEnabled };
        CfgOprOptional = string.IsNullOrEmpty(cfgOprOptional) ? null :new CfgOprOptional { V = cfgOprOptional };
        CfgOprListQueryEnabled = string.IsNullOrEmpty(cfgOprListQueryEnabled) ? null : new CfgOprListQueryEnabled { V = cfgOprListQueryEnabled };
        CfgOprIdPatternEnabled = string.IsNullOrEmpty(cfgOprIdPatternEnabled) ? null : new CfgOprIdPatternEnabled { V = cfgOprIdPatternEnabled };
        CfgOprIdPatternCheckCharCaseEnabled = string.IsNullOrEmpty(cfgOprIdPatternCheckCharCaseEnabled) ? null : new CfgOprIdPatternCheckCharCaseEnabled { V = cfgOprIdPatternCheckCharCaseEnabled };
        CfgOprIdPatternWildcardChar = string.IsNullOrEmpty(cfgOprIdPatternWildcardChar) ? null : new CfgOprIdPatternWildcardChar { V = cfgOprIdPatternWildcardChar };
        CfgOprIdPatternString = string.IsNullOrEmpty(cfgOprIdPatternString) ? null :new CfgOprIdPatternString { V = cfgOprIdPatternString };
        CfgOprAutoLogoutEnabled = string.IsNullOrEmpty(cfgOprAutoLogoutEnabled) ? null :new CfgOprAutoLogoutEnabled { V = cfgOprAutoLogoutEnabled };
        CfgOprAutoLogoutTime = string.IsNullOrEmpty(cfgOprAutoLogoutTime) ? null : new CfgOprAutoLogoutTime { V = cfgOprAutoLogoutTime };
        CfgLqcListQueryEnabled = string.IsNullOrEmpty(cfgLqcListQueryEnabled) ? null : new CfgLqcListQueryEnabled { V = cfgLqcListQueryEnabled };
        // When copying a line to add an element, both the parameter in the test and the value
        // stored in V must be renamed. Otherwise the emptiness check and the stored text come from
        // different arguments.
        CfgQclkEnabled = string.IsNullOrEmpty(cfgQclkEnabled) ? null : new CfgQclkEnabled { V = cfgQclkEnabled };
        CfgQclkCombinationType = string.IsNullOrEmpty(cfgQclkCombinationType) ? null : new CfgQclkCombinationType { V = cfgQclkCombinationType };
        CfgQclkFailCountToLock = string.IsNullOrEmpty(cfgQclkFailCountToLock) ? null : new CfgQclkFailCountToLock { V = cfgQclkFailCountToLock };
        CfgQclkClearMode = string.IsNullOrEmpty(cfgQclkClearMode) ? null : new CfgQclkClearMode { V = cfgQclkClearMode };
        CfgQclkScheduleType = string.IsNullOrEmpty(cfgQclkScheduleType) ? null : new CfgQclkScheduleType { V = cfgQclkScheduleType };
        CfgQclkDueDayTime = string.IsNullOrEmpty(cfgQclkDueDayTime) ? null : new CfgQclkDueDayTime { V = cfgQclkDueDayTime };
        CfgQclkDueNumPatTest = string.IsNullOrEmpty(cfgQclkDueNumPatTest) ? null : new CfgQclkDueNumPatTest { V = cfgQclkDueNumPatTest };
        CfgQclkDueTimePeriod = string.IsNullOrEmpty(cfgQclkDueTimePeriod) ? null : new CfgQclkDueTimePeriod { V = cfgQclkDueTimePeriod };
        CfgQclkWarnNumPatTest = string.IsNullOrEmpty(cfgQclkWarnNumPatTest) ? null : new CfgQclkWarnNumPatTest { V = cfgQclkWarnNumPatTest };
        CfgQclkWarnTimePeriod = string.IsNullOrEmpty(cfgQclkWarnTimePeriod) ? null : new CfgQclkWarnTimePeriod { V = cfgQclkWarnTimePeriod };
        CfgRgtListQueryEnabled = string.IsNullOrEmpty(cfgRgtListQueryEnabled) ? null : new CfgRgtListQueryEnabled { V = cfgRgtListQueryEnabled };
        CfgPatEnabled = string.IsNullOrEmpty(cfgPatEnabled) ? null : new CfgPatEnabled { V = cfgPatEnabled };
        CfgPatOptional = string.IsNullOrEmpty(cfgPatOptional) ? null : new CfgPatOptional { V = cfgPatOptional };
        CfgPatListQueryEnabled = string.IsNullOrEmpty(cfgPatListQueryEnabled) ? null : new CfgPatListQueryEnabled { V = cfgPatListQueryEnabled };
        CfgPatRequiredDataFields = string.IsNullOrEmpty(cfgPatRequiredDataFields) ? null : new CfgPatRequiredDataFields { V = cfgPatRequiredDataFields };
        CfgPatIdPatternEnabled = string.IsNullOrEmpty(cfgPatIdPatternEnabled) ? null : new CfgPatIdPatternEnabled { V = cfgPatIdPatternEnabled };
        CfgPatIdPatternCheckCharCaseEnabled = string.IsNullOrEmpty(cfgPatIdPatternCheckCharCaseEnabled) ? null : new CfgPatIdPatternCheckCharCaseEnabled { V = cfgPatIdPatternCheckCharCaseEnabled };
        CfgPatIdPatternWildcardChar = string.IsNullOrEmpty(cfgPatIdPatternWildcardChar) ? null : new CfgPatIdPatternWildcardChar { V = cfgPatIdPatternWildcardChar };
        CfgPatIdPatternString = string.IsNullOrEmpty(cfgPatIdPatternString) ? null : new CfgPatIdPatternString { V = cfgPatIdPatternString };
        CfgSelftMinDuration = string.IsNullOrEmpty(cfgSelftMinDuration) ? null : new CfgSelftMinDuration { V = cfgSelftMinDuration };
        CfgSelftRebootTime = string.IsNullOrEmpty(cfgSelftRebootTime) ? null : new CfgSelftRebootTime { V = cfgSelftRebootTime };
        CfgSyncAfterTestEnabled = string.IsNullOrEmpty(cfgSyncAfterTestEnabled) ? null : new CfgSyncAfterTestEnabled { V = cfgSyncAfterTestEnabled };
        CfgSyncAutoEnabled = string.IsNullOrEmpty(cfgSyncAutoEnabled) ? null : new CfgSyncAutoEnabled { V = cfgSyncAutoEnabled };
        CfgSyncAutoCycle = string.IsNullOrEmpty(cfgSyncAutoCycle) ? null : new CfgSyncAutoCycle { V = cfgSyncAutoCycle };
        CfgLogoutMin = string.IsNullOrEmpty(cfgLogoutMin) ? null : new CfgLogoutMin { V = cfgLogoutMin };
        CfgLanguageCd = string.IsNullOrEmpty(cfgLanguageCd) ? null : new CfgLanguageCd { V = cfgLanguageCd };
        // Last assignment; any property without an assignment line would stay null and be silently
        // left out of every CFG built through this constructor.
        CfgDisplayUnitsCd = string.IsNullOrEmpty(cfgDisplayUnitsCd) ? null : new CfgDisplayUnitsCd { V = cfgDisplayUnitsCd };
    }  
}

/// <summary>
/// Wrapper classes from here down have empty bodies and take all their content from St. They exist
/// only to give each CFG child its own type and root element name.
/// </summary>
[XmlRoot(ElementName = "CFG.gen_date_format")]
public class CfgGenDateFormat : St
{
  
}

/// <summary>
/// XmlRoot here only matters when a CfgGenDeviceName is serialized as a document root; inside Cfg
/// the property's XmlElement name wins. Both names are kept identical so either path writes the
/// same element.
/// </summary>
[XmlRoot(ElementName = "CFG.gen_device_name")]
public class CfgGenDeviceName : St
{
    
}

[XmlRoot(ElementName = "CFG.gen_language")]
public class CfgGenLanguage : St
{
   
}
/// <summary>
/// Declaration order of these wrapper classes has no effect on XML output; element order comes from
/// the property order in Cfg.
/// </summary>
[XmlRoot(ElementName = "CFG.gen_time_format")]
public class CfgGenTimeFormat : St
{
   
}


/// <summary>
/// Type of Cfg.CfgMeasUnitPrimary; its root name must stay equal to that property's XmlElement name
/// to keep standalone and nested output the same.
/// </summary>
[XmlRoot(ElementName = "CFG.meas_unit_primary")]
public class CfgMeasUnitPrimary : St
{
  
}

[XmlRoot(ElementName = "CFG.meas_unit_secondary")]
public class CfgMeasUnitSecondary : St
{
  
}

/// <summary>
/// Type of Cfg.CfgGenStatOptions; like the others, it adds nothing to St beyond its element name.
/// </summary>
[XmlRoot(ElementName = "CFG.gen_stat_options")]
public class CfgGenStatOptions : St
{
    
}

[XmlRoot(ElementName = "CFG.cmt_list_visible")]
public class CfgCmtListVisible : St
{
   
}

[XmlRoot(ElementName = "CFG.cmt_editable")]
public class CfgCmtEditable : St
{
   
}

/// <summary>
/// Type of Cfg.CfgOprEnabled; the enabled-style wrappers in this group carry their value as the
/// same text form as all the others, with no bool conversion.
/// </summary>
[XmlRoot(ElementName = "CFG.opr_enabled")]
public class CfgOprEnabled : St
{
  
}

[XmlRoot(ElementName = "CFG.opr_optional")]
public class CfgOprOptional : St
{
 
}

[XmlRoot(ElementName = "CFG.opr_list_query_enabled")]
public class CfgOprListQueryEnabled : St
{
   
}
[XmlRoot(ElementName = "CFG.opr_id_pattern_enabled")]
public class CfgOprIdPatternEnabled : St
{
   
}

/// <summary>
/// Root name is the longest in the opr group; a typo here would only show up when this type is
/// serialized alone, since Cfg uses its own XmlElement name.
/// </summary>
[XmlRoot(ElementName = "CFG.opr_id_pattern_check_char_case_enabled")]
public class CfgOprIdPatternCheckCharCaseEnabled : St
{
   
}
[XmlRoot(ElementName = "CFG.opr_id_pattern_wildcard_char")]
public class CfgOprIdPatternWildcardChar : St
{
   
}
[XmlRoot(ElementName = "CFG.opr_id_pattern_string")]
public class CfgOprIdPatternString : St
{
 
}
/// <summary>
/// Type of Cfg.CfgOprAutoLogoutEnabled, paired with the time wrapper that follows; the two are
/// independent wrapper types.
/// </summary>
[XmlRoot(ElementName = "CFG.opr_auto_logout_enabled")]
public class CfgOprAutoLogoutEnabled : St
{
   
}

[XmlRoot(ElementName = "CFG.opr_auto_logout_time")]
public class CfgOprAutoLogoutTime : St
{
   
}

/// <summary>
/// Type of Cfg.CfgLqcListQueryEnabled; it follows the same list-query naming as the opr, rgt and
/// pat elements.
/// </summary>
[XmlRoot(ElementName = "CFG.lqc_list_query_enabled")]
public class CfgLqcListQueryEnabled : St
{
  
}
[XmlRoot(ElementName = "CFG.qclk_enabled")]
public class CfgQclkEnabled : St
{
   
}

/// <summary>
/// Type of Cfg.CfgQclkCombinationType; any allowed set of values is not enforced by this type, so
/// unexpected text round-trips unchanged.
/// </summary>
[XmlRoot(ElementName = "CFG.qclk_combination_type")]
public class CfgQclkCombinationType : St
{
 
}
/// <summary>
/// Type of Cfg.CfgQclkFailCountToLock; the count stays text, so a non-numeric value deserializes
/// without error here.
/// </summary>
[XmlRoot(ElementName = "CFG.qclk_fail_count_to_lock")]
public class CfgQclkFailCountToLock : St
{
  
}
/// <summary>
/// Type of Cfg.CfgQclkClearMode, the last wrapper in this part of the type list; it has the same
/// empty body and root-name rule as the others.
/// </summary>
[XmlRoot(ElementName = "CFG.qclk_clear_mode")]
public class CfgQclkClearMode : St
{
   
}
