/*
 * Turns a text configuration into the device's enum codes and packed QC fields. The constructor
 * maps the unit, date and hour format, and QC mode strings to enum values, throwing through
 * ThrowHelper on any unknown string. It then picks which QCCount and QCPrewarn pair applies for
 * the mode and ORs the listed QC levels into QCLevel. Day-based modes pack a time of day and a
 * weekday mask through TryParseDays and GetDayBit.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure.Constants;
using Solrilor.Soldatia.Core.Exceptions;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Commands.Models;

public class Config
{
    internal Unit Unit { get; }
    internal TimeFormat TimeFormat { get; }
    internal bool HctEnabled { get; }
    internal bool BluetoothEnabled { get; }
    internal QCMode QCMode { get; }
    internal ushort? QCCount { get; set; }
    internal ushort? QCPrewarn { get; set; }
    internal byte QCLevel { get; }

    public Config(
        string unit,
        string dateFormat,
        string hourFormat,
        bool hctEnabled,
        bool bluetoothEnabled,
        string qcMode,
        string qcLevels,
        ushort minutesQCCount,
        ushort minutesQCPrewarn,
        ushort countsQCCount,
        ushort countsQCPrewarn,
        string days,
        string atHour)
    {
        HctEnabled = hctEnabled;
        BluetoothEnabled = bluetoothEnabled;
        Unit = unit switch
        {
            "g/dL" => Unit.Gdl,
            "g/L" => Unit.Gl,
            "mmol/L" => Unit.MMol,
            _ => ThrowHelper.ThrowArgumentOutOfRangeException<Unit>(nameof(unit))
        };
        // Only an exact "24h" picks a 24-hour code; any other hour format, including null, picks
        // the 12-hour code for the date order, so ("YYYY-MM-DD", "12h") gives YYYY_MM_DD_12h.
        TimeFormat = (dateFormat, hourFormat) switch
        {
            ("DD-MM-YYYY", "24h") => TimeFormat.DD_MM_YYYY_24h,
            ("MM-DD-YYYY", "24h") => TimeFormat.MM_DD_YYYY_24h,
            ("YYYY-MM-DD", "24h") => TimeFormat.YYYY_MM_DD_24h,
            ("DD-MM-YYYY", _) => TimeFormat.DD_MM_YYYY_12h,
            ("MM-DD-YYYY", _) => TimeFormat.MM_DD_YYYY_12h,
            ("YYYY-MM-DD", _) => TimeFormat.YYYY_MM_DD_12h,
            _ => ThrowHelper.ThrowArgumentOutOfRangeException<TimeFormat>(nameof(dateFormat))
        };

        QCMode = qcMode switch
        {
            "Off" => QCMode.Off,
            "ReminderTime" => QCMode.ReminderTime,
            "ReminderCount" => QCMode.ReminderCount,
            "ReminderDay" => QCMode.ReminderDay,
            "LockTime" => QCMode.LockTime,
            "LockCount" => QCMode.LockCount,
            "LockDay" => QCMode.LockDay,
            _ => ThrowHelper.ThrowArgumentOutOfRangeException<QCMode>(nameof(qcMode))
        };

        // With QC off, QCCount and QCPrewarn stay null and qcLevels is never read, so QCLevel
        // stays 0.
        if (QCMode == QCMode.Off)
        {
            return;
        }

        if (QCMode is QCMode.ReminderTime or QCMode.LockTime)
        {
            QCCount = minutesQCCount;
            QCPrewarn = minutesQCPrewarn;
        }
        else if (QCMode is QCMode.ReminderCount or QCMode.LockCount)
        {
            QCCount = countsQCCount;
            QCPrewarn = countsQCPrewarn;
        }
        else if (QCMode is QCMode.ReminderDay or QCMode.LockDay
                 && TimeSpan.TryParse(atHour, out var hour)
                 && TryParseDays(days, out var prewarn))
        {
            // Packs hours into the high byte and minutes into the low byte: "14:30" gives 0x0E00 |
            // 0x1E = 0x0E1E. If atHour does not parse or TryParseDays fails, this block is skipped
            // and both values stay null.
            var h = (ushort)(hour.Hours << 8);
            var m = (ushort)hour.Minutes;
            QCCount = (ushort)(h | m);
            QCPrewarn = prewarn;
        }

        // Entries are not trimmed, so " High" throws, and an empty qcLevels yields one empty entry
        // that also throws; "Low,High" gives 0x5.
        foreach (var l in qcLevels.Split(","))
        {
            QCLevel |= GetLevelBit(l);
        }
    }

    /// <summary>
    /// Returns false only when days has no entries; otherwise it returns true and skips names
    /// Enum.TryParse rejects, so "Funday" alone yields a mask of 0.
    /// </summary>
    private bool TryParseDays(string days, out ushort? prewarn)
    {
        prewarn = default;
        if (string.IsNullOrEmpty(days))
        {
            return false;
        }
        var dayNames = days.Split(',', StringSplitOptions.RemoveEmptyEntries);
        if (dayNames.Length == 0)
        {
            return false;
        }

        prewarn = 0x0;
        foreach (var d in dayNames)
        {
            if (Enum.TryParse<DayOfWeek>(d, out var day))
            {
                prewarn |= GetDayBit(day);
            }
        }

        return true;
    }

    /// <summary>
    /// Sunday is bit 0 through Saturday at bit 6, so "Monday,Friday" gives 0x22.
    /// </summary>
    private ushort GetDayBit(DayOfWeek day) =>
        day switch
        {
            DayOfWeek.Sunday => 0x1,
            DayOfWeek.Monday => 0x2,
            DayOfWeek.Tuesday => 0x4,
            DayOfWeek.Wednesday => 0x8,
            DayOfWeek.Thursday => 0x10,
            DayOfWeek.Friday => 0x20,
            DayOfWeek.Saturday => 0x40,
            _ => ThrowHelper.ThrowArgumentOutOfRangeException<ushort>(nameof(day))
        };

    private byte GetLevelBit(string level) =>
        level switch
        {
            "Low" => 0x1,
            "Medium" => 0x2,
            "High" => 0x4,
            _ => ThrowHelper.ThrowArgumentOutOfRangeException<byte>(nameof(level))
        };
}
