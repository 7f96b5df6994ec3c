/*
 * Wire codes for message types, config entries, error codes and settings. Every RequestResponseId
 * has a zero low nibble, matching Message.Create, which masks the first byte with 0xF0 before
 * matching. Config's constructor produces the Unit, TimeFormat and QCMode values.
 */
namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure.Constants;

public enum RequestResponseId
{
    NOOP = 0x0,
    CURDAT = 0x10,
    MEMDAT = 0x20,
    CLRDAT = 0x30,

    GETCFG = 0x50,
    SETCFG = 0x60,
    CLRCFG = 0x70,
    GETINF = 0x80,

    GETSEED = 0x90,
    SENDKEY = 0xA0,

    LOOP = 0xB0,
    RSTCOM = 0xC0,
    EXT = 0xD0,
    BUSY = 0xE0,
    ERROR = 0xF0
}

internal enum ConfigId
{
    Bluetooth = 0x0,
    Unit = 0x1,
    TimeNow = 0x2,
    TimeFormat = 0x3,
    Hct = 0x4,
    QCReminder = 0x5,
    SerialNumber = 0x6,
    OEMVendor = 0x7,
    OEMMode = 0x8
}

internal enum ErrorsId
{
    Success = 0x0,
    ERR_Unknown = 0x1,
    ERR_WrongFormat = 0x2,
    ERR_ChecksumInvalid = 0x3,
    ERR_Unexpected = 0x4,
    CFG_Unknown = 0x10,
    CFG_Unauthorized = 0x12,
    CFG_ValueOutOfRange = 0x13,
    CFG_Failed = 0x14,
    MEM_Unavailable = 0x20,
    MEM_Modified = 0x21,
    MEM_Disabled = 0x22,
}

internal enum Unit
{
    Gdl = 0x1,
    Gl = 0x2,
    MMol = 0x3
}

internal enum TimeFormat
{
    DD_MM_YYYY_24h = 0x1,
    MM_DD_YYYY_24h = 0x2,
    YYYY_MM_DD_24h = 0x3,
    /// <summary>
    /// Each 12-hour code is its 24-hour counterpart with bit 0x4 set, for example 0x1 becomes 0x5.
    /// </summary>
    DD_MM_YYYY_12h = 0x5,
    MM_DD_YYYY_12h = 0x6,
    YYYY_MM_DD_12h = 0x7
}

internal enum QCMode
{
    Off = 0x0,
    ReminderTime = 0x1,
    ReminderCount = 0x2,
    ReminderDay = 0x3,
    LockTime = 0x4,
    LockCount = 0x5,
    LockDay = 0x6
}
