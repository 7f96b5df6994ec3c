/*
 * Builds outgoing DtvSight directive messages from request objects, with one GetSightDirective
 * overload per request type, chosen by the compile-time type of the first argument. Each overload
 * returns null when its request is null, and the reference-range and QC-lot overloads also return
 * null when their list is null or empty, so callers must read null as "nothing to send". Every
 * message that is built gets a Hdr made from the given timestamp and state.CurrentMessageNumber,
 * and a Dtv holding a fixed command code string. Overloads with a payload fill one more section
 * (Ref, Cfg, Ulc, Lck or QC), while the four payload-free commands share GetBaseDirective. Nothing
 * in this class assigns to the state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.MiraVo;
using NodaTime;
using LvlSight = Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.MiraVo.LvlSight;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement
{
    /// <summary>
    /// Stateless and static: every method builds a fresh message from its arguments alone, so calls
    /// can come in any order. Because the overloads differ only by their first parameter type,
    /// passing a plain null literal is ambiguous at compile time and needs a cast to pick an
    /// overload.
    /// </summary>
    public static class SightResponses
    {
        /// <summary>
        /// Turns each entry of referenceRanges.Ranges into one RefSight, keeping list order, under
        /// the SET_REF_RANGES command. For every analyte range the tuple's Item1 becomes Low and
        /// Item2 becomes High. For example, a WBC range with Item1 = 4.0 and Item2 = 11.0 gives
        /// RefWbcReferenceRange Low 4.0, High 11.0. Values are copied as they are; no check is made
        /// that Low is below High.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightReferenceRanges referenceRanges, GlobalState state, ZonedDateTime currentDateTime)
        {
            // All three conditions send an empty request to the null result, so an empty Ranges
            // list never yields a SET_REF_RANGES message with no Ref entries. The checks
            // short-circuit left to right, so Ranges is only read after referenceRanges is known
            // to be non-null.
            if ((referenceRanges == null) || (referenceRanges.Ranges == null) || (referenceRanges.Ranges.Count == 0))
            {
                // Null here means no directive. It is not an error, and the caller is expected to
                // skip sending.
                return null;
            }

            // ConvertAll keeps a one-to-one mapping, so the Ref list has exactly as many entries
            // as Ranges, in the same order. RangeEnabled is written as the literal strings "True"
            // or "False" rather than the bool's own formatting. Units that are null or empty leave
            // RefUnits null instead of carrying an empty value, while Demographics and Type are
            // copied even when empty.
            var result = new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "SET_REF_RANGES" } },
                Ref = referenceRanges.Ranges.ConvertAll(r => new MessageObjects.MiraVo.RefSight
                {
                    RefDemographics = new MessageObjects.MiraVo.RefDemographics { V = r.Demographics },
                    RefRangeEnabled = new MessageObjects.MiraVo.RefRangeEnabled { V = r.RangeEnabled ? "True" : "False" },
                    RefTypeCd = new MessageObjects.MiraVo.RefTypeCd { V = r.Type },
                    RefUnits = string.IsNullOrEmpty(r.Units) ? null : new MessageObjects.MiraVo.RefUnits { V = r.Units },
                    RefBasoPercentReferenceRange = new MessageObjects.MiraVo.RefBasoPercentReferenceRange { Low = r.BasoPercentReferenceRange.Item1, High = r.BasoPercentReferenceRange.Item2 },
                    RefBasoReferenceRange = new MessageObjects.MiraVo.RefBasoReferenceRange { Low = r.BasoReferenceRange.Item1, High = r.BasoReferenceRange.Item2 },
                    RefEosPercentReferenceRange = new MessageObjects.MiraVo.RefEosPercentReferenceRange { Low = r.EosPercentReferenceRange.Item1, High = r.EosPercentReferenceRange.Item2 },
                    RefEosReferenceRange = new MessageObjects.MiraVo.RefEosReferenceRange { Low = r.EosReferenceRange.Item1, High = r.EosReferenceRange.Item2 },
                    RefHctReferenceRange = new MessageObjects.MiraVo.RefHctReferenceRange { Low = r.HctReferenceRange.Item1, High = r.HctReferenceRange.Item2 },
                    RefHgbReferenceRange = new MessageObjects.MiraVo.RefHgbReferenceRange { Low = r.HgbReferenceRange.Item1, High = r.HgbReferenceRange.Item2 },
                    RefLymphPercentReferenceRange = new MessageObjects.MiraVo.RefLymphPercentReferenceRange { Low = r.LymphPercentReferenceRange.Item1, High = r.LymphPercentReferenceRange.Item2 },
                    RefLymphReferenceRange = new MessageObjects.MiraVo.RefLymphReferenceRange { Low = r.LymphReferenceRange.Item1, High = r.LymphReferenceRange.Item2 },
                    RefMchcReferenceRange = new MessageObjects.MiraVo.RefMchcReferenceRange { Low = r.MchcReferenceRange.Item1, High = r.MchcReferenceRange.Item2 },
                    RefMchReferenceRange = new MessageObjects.MiraVo.RefMchReferenceRange { Low = r.MchReferenceRange.Item1, High = r.MchReferenceRange.Item2 },
                    RefMcvReferenceRange = new MessageObjects.MiraVo.RefMcvReferenceRange { Low = r.McvReferenceRange.Item1, High = r.McvReferenceRange.Item2 },
                    RefMonoPercentReferenceRange = new MessageObjects.MiraVo.RefMonoPercentReferenceRange { Low = r.MonoPercentReferenceRange.Item1, High = r.MonoPercentReferenceRange.Item2 },
                    RefMonoReferenceRange = new MessageObjects.MiraVo.RefMonoReferenceRange { Low = r.MonoReferenceRange.Item1, High = r.MonoReferenceRange.Item2 },
                    RefNeutPercentReferenceRange = new MessageObjects.MiraVo.RefNeutPercentReferenceRange { Low = r.NeutPercentReferenceRange.Item1, High = r.NeutPercentReferenceRange.Item2 },
                    RefNeutReferenceRange = new MessageObjects.MiraVo.RefNeutReferenceRange { Low = r.NeutReferenceRange.Item1, High = r.NeutReferenceRange.Item2 },
                    RefPltReferenceRange = new MessageObjects.MiraVo.RefPltReferenceRange { Low = r.PltReferenceRange.Item1, High = r.PltReferenceRange.Item2 },
                    RefRbcReferenceRange = new MessageObjects.MiraVo.RefRbcReferenceRange { Low = r.RbcReferenceRange.Item1, High = r.RbcReferenceRange.Item2 },
                    RefRdwReferenceRange = new MessageObjects.MiraVo.RefRdwReferenceRange { Low = r.RdwReferenceRange.Item1, High = r.RdwReferenceRange.Item2 },
                    RefWbcReferenceRange = new MessageObjects.MiraVo.RefWbcReferenceRange { Low = r.WbcReferenceRange.Item1, High = r.WbcReferenceRange.Item2 },
                }),
            };

            // The message holds the header, the command and the Ref list; Cfg, Ulc, Lck and QC are
            // never set on this path.
            return result;
        }

        /// <summary>
        /// Sends device settings under SET_CONFIGURATION. The three config values (logout minutes,
        /// language and display units) are copied unchanged into one Cfg section, with no range or
        /// format checks here.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightConfig config, GlobalState state, ZonedDateTime currentDateTime)
        {
            // A null config gives no message. Unlike the list overloads, there is no inner
            // emptiness check, so a config whose fields are unset still produces a message.
            if (config == null)
            {
                // Null means no directive to send, matching the other overloads.
                return null;
            }

            // Built and returned in one expression. Only Hdr, Dtv and Cfg are set, so the Ref,
            // Ulc, Lck and QC sections stay at their defaults.
            return new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "SET_CONFIGURATION" } },
                Cfg = new Cfg
                {
                    CfgLogoutMin = new CfgLogoutMin { V = config.LogoutMin },
                    CfgLanguageCd = new CfgLanguageCd { V = config.Language },
                    CfgDisplayUnitsCd = new CfgDisplayUnitsCd { V = config.Units },
                }
            };
        }

        /// <summary>
        /// Wraps the given code in an UNLOCK_WITH_CODE directive. The code string is passed through
        /// unchanged, and an empty or null Code still produces a message.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightReleaseVendorLockout releaseVendorLockout, GlobalState state, ZonedDateTime currentDateTime)
        {
            // Only the request object itself is checked; its Code is not.
            if (releaseVendorLockout == null)
            {
                // Null return keeps the caller's "nothing to send" convention.
                return null;
            }

            // The only payload is the Ulc section holding the unlock code. No other section is
            // filled.
            var result = new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "UNLOCK_WITH_CODE" } },
                Ulc = new MessageObjects.MiraVo.UlcSight
                {
                    UlcUnlockCode = new MessageObjects.MiraVo.UlcUnlockCode { V = releaseVendorLockout.Code },
                }
            };

            // The header number comes from state at build time, so building several directives
            // without the caller advancing it would give them the same number.
            return result;
        }

        /// <summary>
        /// Builds a LOCK directive carrying the reason text from the request. The reason string is
        /// copied as is, with no check for empty text.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightLockoutWithReason lockoutWithReason, GlobalState state, ZonedDateTime currentDateTime)
        {
            // Guards only the request object; a null Reason still yields a LOCK message.
            if (lockoutWithReason == null)
            {
                // Null signals that no LOCK directive is sent.
                return null;
            }

            // The Lck section holds only the reason. The command code and the reason together make
            // up the whole payload.
            var result = new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "LOCK" } },
                Lck = new MessageObjects.MiraVo.LckSight
                {
                    LckReason = new MessageObjects.MiraVo.LckReason { V = lockoutWithReason.Reason },
                }
            };

            // Returns a new message built for this call alone.
            return result;
        }

        /// <summary>
        /// Sends QC lot definitions under SET_QC_LOT, one QCSight per entry of qcs.QCs in list
        /// order. Each QC entry has a name, an expiration date, a lot number and up to three level
        /// blocks (low, normal, high) of analyte target values. Numbers are written with the
        /// invariant culture, so 4.5 stays "4.5" even on a machine whose culture uses a comma as
        /// the decimal separator.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightQCs qcs, GlobalState state, ZonedDateTime currentDateTime)
        {
            // A null or empty QC list returns null, the same way as the reference-range overload,
            // so no SET_QC_LOT message is ever sent without QC entries.
            if ((qcs == null) || (qcs.QCs == null) || (qcs.QCs.Count == 0))
            {
                // Null tells the caller there is nothing to send.
                return null;
            }

            // The expiration date is formatted as year-month-day with invariant culture, so the
            // text does not depend on the host's regional settings. The Lvl list is first built
            // with three slots in the fixed order L, N, H. A slot is null when that level is
            // missing, and the trailing Where removes those slots. For example, a QC with only
            // LowLevel and HighLevel set gives two Lvl entries, coded "L" then "H". A QC with no
            // levels gets an empty list, not null. Each level's values are turned into strings
            // with ToString(CultureInfo.InvariantCulture).
            var result = new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "SET_QC_LOT" } },
                QC = qcs.QCs.ConvertAll(qc => new MessageObjects.MiraVo.QCSight
                {
                    QCName = new MessageObjects.MiraVo.QCName { V = qc.Name },
                    QCExpirationDate = new MessageObjects.MiraVo.QCExpirationDate { V = qc.ExpirationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) },
                    QCLotNumber = new MessageObjects.MiraVo.QCLotNumber { V = qc.LotNumber },
                    Lvl = new List<LvlSight>
                    {
                        qc.LowLevel == null ? null : new LvlSight
                        {
                            LVLLevelCd = new MessageObjects.MiraVo.LvlLevelCd { V = "L" },
                            LVLBasoPercentReferenceValue = new MessageObjects.MiraVo.LvlBasoPercentReferenceValue { V = qc.LowLevel.BasoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLBasoReferenceValue = new MessageObjects.MiraVo.LvlBasoReferenceValue { V = qc.LowLevel.BasoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosPercentReferenceValue = new MessageObjects.MiraVo.LvlEosPercentReferenceValue { V = qc.LowLevel.EosPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosReferenceValue = new MessageObjects.MiraVo.LvlEosReferenceValue { V = qc.LowLevel.EosReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHctReferenceValue = new MessageObjects.MiraVo.LvlHctReferenceValue { V = qc.LowLevel.HctReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHgbReferenceValue = new MessageObjects.MiraVo.LvlHgbReferenceValue { V = qc.LowLevel.HgbReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphPercentReferenceValue = new MessageObjects.MiraVo.LvlLymphPercentReferenceValue { V = qc.LowLevel.LymphPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphReferenceValue = new MessageObjects.MiraVo.LvlLymphReferenceValue { V = qc.LowLevel.LymphReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchcReferenceValue = new MessageObjects.MiraVo.LvlMchcReferenceValue { V = qc.LowLevel.MchcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchReferenceValue = new MessageObjects.MiraVo.LvlMchReferenceValue { V = qc.LowLevel.MchReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMcvReferenceValue = new MessageObjects.MiraVo.LvlMcvReferenceValue { V = qc.LowLevel.McvReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoPercentReferenceValue = new MessageObjects.MiraVo.LvlMonoPercentReferenceValue { V = qc.LowLevel.MonoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoReferenceValue = new MessageObjects.MiraVo.LvlMonoReferenceValue { V = qc.LowLevel.MonoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutPercentReferenceValue = new MessageObjects.MiraVo.LvlNeutPercentReferenceValue { V = qc.LowLevel.NeutPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutReferenceValue = new MessageObjects.MiraVo.LvlNeutReferenceValue { V = qc.LowLevel.NeutReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLPltReferenceValue = new MessageObjects.MiraVo.LvlPltReferenceValue { V = qc.LowLevel.PltReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRbcReferenceValue = new MessageObjects.MiraVo.LvlRbcReferenceValue { V = qc.LowLevel.RbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRdwReferenceValue = new MessageObjects.MiraVo.LvlRdwReferenceValue { V = qc.LowLevel.RdwReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLWbcReferenceValue = new MessageObjects.MiraVo.LvlWbcReferenceValue { V = qc.LowLevel.WbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                        },
                        qc.NormalLevel == null ? null : new LvlSight
                        {
                            LVLLevelCd = new MessageObjects.MiraVo.LvlLevelCd { V = "N" },
                            LVLBasoPercentReferenceValue = new MessageObjects.MiraVo.LvlBasoPercentReferenceValue { V = qc.NormalLevel.BasoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLBasoReferenceValue = new MessageObjects.MiraVo.LvlBasoReferenceValue { V = qc.NormalLevel.BasoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosPercentReferenceValue = new MessageObjects.MiraVo.LvlEosPercentReferenceValue { V = qc.NormalLevel.EosPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosReferenceValue = new MessageObjects.MiraVo.LvlEosReferenceValue { V = qc.NormalLevel.EosReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHctReferenceValue = new MessageObjects.MiraVo.LvlHctReferenceValue { V = qc.NormalLevel.HctReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHgbReferenceValue = new MessageObjects.MiraVo.LvlHgbReferenceValue { V = qc.NormalLevel.HgbReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphPercentReferenceValue = new MessageObjects.MiraVo.LvlLymphPercentReferenceValue { V = qc.NormalLevel.LymphPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphReferenceValue = new MessageObjects.MiraVo.LvlLymphReferenceValue { V = qc.NormalLevel.LymphReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchcReferenceValue = new MessageObjects.MiraVo.LvlMchcReferenceValue { V = qc.NormalLevel.MchcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchReferenceValue = new MessageObjects.MiraVo.LvlMchReferenceValue { V = qc.NormalLevel.MchReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMcvReferenceValue = new MessageObjects.MiraVo.LvlMcvReferenceValue { V = qc.NormalLevel.McvReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoPercentReferenceValue = new MessageObjects.MiraVo.LvlMonoPercentReferenceValue { V = qc.NormalLevel.MonoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoReferenceValue = new MessageObjects.MiraVo.LvlMonoReferenceValue { V = qc.NormalLevel.MonoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutPercentReferenceValue = new MessageObjects.MiraVo.LvlNeutPercentReferenceValue { V = qc.NormalLevel.NeutPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutReferenceValue = new MessageObjects.MiraVo.LvlNeutReferenceValue { V = qc.NormalLevel.NeutReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLPltReferenceValue = new MessageObjects.MiraVo.LvlPltReferenceValue { V = qc.NormalLevel.PltReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRbcReferenceValue = new MessageObjects.MiraVo.LvlRbcReferenceValue { V = qc.NormalLevel.RbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRdwReferenceValue = new MessageObjects.MiraVo.LvlRdwReferenceValue { V = qc.NormalLevel.RdwReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLWbcReferenceValue = new MessageObjects.MiraVo.LvlWbcReferenceValue { V = qc.NormalLevel.WbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                        },
                        qc.HighLevel == null ? null : new LvlSight
                        {
                            LVLLevelCd = new MessageObjects.MiraVo.LvlLevelCd { V = "H" },
                            LVLBasoPercentReferenceValue = new MessageObjects.MiraVo.LvlBasoPercentReferenceValue { V = qc.HighLevel.BasoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLBasoReferenceValue = new MessageObjects.MiraVo.LvlBasoReferenceValue { V = qc.HighLevel.BasoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosPercentReferenceValue = new MessageObjects.MiraVo.LvlEosPercentReferenceValue { V = qc.HighLevel.EosPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLEosReferenceValue = new MessageObjects.MiraVo.LvlEosReferenceValue { V = qc.HighLevel.EosReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHctReferenceValue = new MessageObjects.MiraVo.LvlHctReferenceValue { V = qc.HighLevel.HctReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLHgbReferenceValue = new MessageObjects.MiraVo.LvlHgbReferenceValue { V = qc.HighLevel.HgbReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphPercentReferenceValue = new MessageObjects.MiraVo.LvlLymphPercentReferenceValue { V = qc.HighLevel.LymphPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLLymphReferenceValue = new MessageObjects.MiraVo.LvlLymphReferenceValue { V = qc.HighLevel.LymphReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchcReferenceValue = new MessageObjects.MiraVo.LvlMchcReferenceValue { V = qc.HighLevel.MchcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMchReferenceValue = new MessageObjects.MiraVo.LvlMchReferenceValue { V = qc.HighLevel.MchReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMcvReferenceValue = new MessageObjects.MiraVo.LvlMcvReferenceValue { V = qc.HighLevel.McvReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoPercentReferenceValue = new MessageObjects.MiraVo.LvlMonoPercentReferenceValue { V = qc.HighLevel.MonoPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLMonoReferenceValue = new MessageObjects.MiraVo.LvlMonoReferenceValue { V = qc.HighLevel.MonoReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutPercentReferenceValue = new MessageObjects.MiraVo.LvlNeutPercentReferenceValue { V = qc.HighLevel.NeutPercentReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLNeutReferenceValue = new MessageObjects.MiraVo.LvlNeutReferenceValue { V = qc.HighLevel.NeutReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLPltReferenceValue = new MessageObjects.MiraVo.LvlPltReferenceValue { V = qc.HighLevel.PltReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRbcReferenceValue = new MessageObjects.MiraVo.LvlRbcReferenceValue { V = qc.HighLevel.RbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLRdwReferenceValue = new MessageObjects.MiraVo.LvlRdwReferenceValue { V = qc.HighLevel.RdwReferenceValue.ToString(CultureInfo.InvariantCulture) },
                            LVLWbcReferenceValue = new MessageObjects.MiraVo.LvlWbcReferenceValue { V = qc.HighLevel.WbcReferenceValue.ToString(CultureInfo.InvariantCulture) },
                        },
                    }.Where(r => r != null).ToList(),
                }),
            };

            // Each QCSight holds its own freshly built Lvl list, so lists are never shared between
            // QC entries.
            return result;
        }

        /// <summary>
        /// Reset requests carry no data, so only their presence matters: a non-null object of any
        /// content yields the same RESET_REF_RANGES message.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightResetRegerenceRanges resetReferenceRanges, GlobalState state, ZonedDateTime currentDateTime)
        {
            // The parameter works as a flag; none of its members are read.
            if (resetReferenceRanges == null)
            {
                // Null means no reset directive is sent.
                return null;
            }

            // Delegates to the shared header-plus-command builder, since this command has no
            // payload section.
            return GetBaseDirective("RESET_REF_RANGES", state, currentDateTime);
        }

        /// <summary>
        /// Like the reference-range reset, the config object's contents are ignored; being non-null
        /// is what triggers RESET_CONFIGURATION.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightResetConfig resetConfig, GlobalState state, ZonedDateTime currentDateTime)
        {
            // Only the presence of the request is tested.
            if (resetConfig == null)
            {
                // Null keeps the "nothing to send" convention.
                return null;
            }

            // No Cfg section is attached; the command code alone names the action.
            return GetBaseDirective("RESET_CONFIGURATION", state, currentDateTime);
        }

        /// <summary>
        /// Produces CLEAR_RESULTS whenever a non-null request is passed. The request's members are
        /// never read.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightClearAllResults clearAllResults, GlobalState state, ZonedDateTime currentDateTime)
        {
            // Presence check only; the request carries no data used here.
            if (clearAllResults == null)
            {
                // Null means no clear directive.
                return null;
            }

            // Uses the shared builder, so the message holds only Hdr and Dtv.
            return GetBaseDirective("CLEAR_RESULTS", state, currentDateTime);
        }

        /// <summary>
        /// Produces CLEAR_OPERATORS for any non-null request, ignoring its contents.
        /// </summary>
        internal static DtvSight GetSightDirective(PoctSightClearOperators clearOperators, GlobalState state, ZonedDateTime currentDateTime)
        {
            // As with the other payload-free commands, only null is rejected.
            if (clearOperators == null)
            {
                // Null means no directive to send.
                return null;
            }

            // The same shared builder as the other three payload-free directives, differing only
            // in the command string.
            return GetBaseDirective("CLEAR_OPERATORS", state, currentDateTime);
        }

        /// <summary>
        /// Shared builder for directives with no payload: it sets only the header and the command
        /// code. The command string is used as given, with no validation, so callers must pass one
        /// of the expected codes. State is read for the message number, so state must not be null.
        /// </summary>
        private static DtvSight GetBaseDirective(string directiveCommand, GlobalState state, ZonedDateTime currentDateTime)
        {
            // Every other section of DtvSight is left at its default, which is what keeps these
            // directives payload-free.
            return new DtvSight
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = directiveCommand } },
            };
        }
    }
}
