/*
 * Builds the configuration download sent to a device from a PoctConfig of string values. The
 * parameterless constructor serves XmlSerializer; the other numbers the header and passes each
 * looked-up value to Cfg by position, so each key must sit in the slot of the parameter it belongs
 * to. Unlike the ACK in AckR01, the CFG element is not marked [Required].
 */
using System.Xml.Serialization;
using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;

/// <summary>
/// Device configuration download. The configuration keys are the CFG field names without the
/// "CFG." prefix (e.g. "gen_date_format"); a key that is missing leaves its element out.
/// </summary>
[XmlRoot(ElementName = "CFG.R01")]
public class CfgR01 : Poct1A2Message
{
    [XmlElement(ElementName = "CFG")]
    public Cfg? Cfg { get; init; }

    /// <summary>
    /// XmlSerializer needs a parameterless constructor for this type to build its serializer.
    /// </summary>
    public CfgR01()
    {
    }

    public CfgR01(int messageNumber, ZonedDateTime creation, PoctConfig config)
    {
        Hdr = new Hdr(creation, messageNumber);
        // A key that is absent yields null instead of throwing, so a config without "logout_min"
        // passes null in that slot.
        string? Value(string key) => config.GetValueOrDefault(key, null);
        Cfg = new Cfg(Value("gen_date_format"), Value("gen_device_name"), Value("gen_language"),
            Value("gen_stat_options"), Value("gen_time_format"), Value("cmt_list_visible"), Value("cmt_editable"),
            Value("meas_unit_primary"), Value("meas_unit_secondary"), Value("opr_enabled"), Value("opr_optional"),
            Value("opr_list_query_enabled"), Value("opr_id_pattern_enabled"),
            Value("opr_id_pattern_check_char_case_enabled"), Value("opr_id_pattern_wildcard_char"),
            Value("opr_id_pattern_string"), Value("opr_auto_logout_enabled"), Value("opr_auto_logout_time"),
            Value("lqc_list_query_enabled"), Value("qclk_enabled"), Value("qclk_combination_type"),
            Value("qclk_fail_count_to_lock"), Value("qclk_clear_mode"), Value("qclk_schedule_type"),
            Value("qclk_due_day_time"), Value("qclk_due_num_pat_test"), Value("qclk_due_time_period"),
            Value("qclk_warn_num_pat_test"), Value("qclk_warn_time_period"), Value("rgt_list_query_enabled"),
            Value("pat_enabled"), Value("pat_optional"), Value("pat_list_query_enabled"),
            Value("pat_required_data_fields"), Value("pat_id_pattern_enabled"),
            Value("pat_id_pattern_check_char_case_enabled"), Value("pat_id_pattern_wildcard_char"),
            Value("pat_id_pattern_string"), Value("selft_min_duration"), Value("selft_reboot_time"),
            Value("sync_after_test_enabled"), Value("sync_auto_enabled"), Value("sync_auto_cycle"),
            Value("logout_min"), Value("language_cd"), Value("display_units_cd"));
    }
}
