/*
 * Builds the outgoing POCT1-A2 messages that the state machine sends: acknowledgements, escapes,
 * directives, requests, end-of-topic and terminations, and the list and update messages for
 * comments, operators, patients and materials. Each builder takes the shared GlobalState and the
 * caller's current time, and makes a header from that time and state.CurrentMessageNumber. Ack and
 * Esc copy the triggering message's control id so the device can match the reply to its message.
 * The list and update builders copy domain records into protocol elements, skip null entries, and
 * leave out optional elements whose source value is missing.
 */
namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

using Messages;
using Messages.Common;
using MessageObjects.Common;
using ExternalData;
using MessageValidation;

using NodaTime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PersonName;

/// <summary>
/// Has no fields of its own, so every result depends only on the arguments and the GlobalState
/// passed in.
/// </summary>
public static class Responses
{
     /// <summary>
     /// Sends "AA" when validation is null or did not fail, and "AE" with error details only when
     /// it failed. The detail code is the integer value of the error enum in Item1, so a member
     /// with value 3 is sent as "3", and Item2 becomes the note text. With no triggering message,
     /// or one with no header, the acknowledged control id is null.
     /// </summary>
     internal static AckR01 GetAck(Poct1A2Message? triggeringMessage, GlobalState state, ZonedDateTime currentDateTime, PoctMesssageValidationResult validation = null)
        {
            return new AckR01
            {
                Ack = new Ack
                {
                    AckControlId = new AckControlId
                    {
                        V = triggeringMessage?.Hdr?.HdrControlId?.V
                    },
                    AckTypeCd = new AckTypeCd { V = validation?.Failed == true ? "AE" : "AA" },
                    AckErrorDetailedCd = validation?.Failed == true ? new AckErrorDetailedCd { V = ((int)validation.Error.Item1).ToString() } : null,
                    AckNoteTxt = validation?.Failed == true ? new AckNoteTxt { V = validation.Error.Item2 } : null
                },
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber)
            };
        }

        /// <summary>
        /// Escape reply to a message that cannot be handled; it points back to that message through
        /// the echoed control id.
        /// </summary>
        internal static EscR01 GetEsc(
            Poct1A2Message? triggeringMessage,
            GlobalState state,
            ZonedDateTime currentDateTime,
            PoctEscapeDetail escapeReason)
        {
            // OtherReason and UnsupportedTopic put the triggering message's markup into the note.
            // CannotCompleteTopic uses fixed text. Any other reason gives a null code and note,
            // and the Esc element is still built with them.
            var (escCode, escText) = escapeReason switch
            {
                PoctEscapeDetail.OtherReason => ("OTH", $"Unexpected message {triggeringMessage?.MessageMarkup}"),
                PoctEscapeDetail.UnsupportedTopic => ("TOP", $"Unsupported topic {triggeringMessage?.MessageMarkup}"),
                PoctEscapeDetail.CannotCompleteTopic => ("CNC", "Cannot complete Topic at this time"),
                _ => ((string?)null, (string?)null)
            };
            return new EscR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Esc = new Esc
                {
                    EscEscControlId = new EscEscControlId { V = triggeringMessage?.Hdr?.HdrControlId?.V },
                    EscDetailCd = new EscDetailCd { V = escCode },
                    EscNoteTxt = new EscNoteTxt { V = escText }
                }
            };
        }

        /// <summary>
        /// Directive telling the device to set its clock to the time passed in, sent together with
        /// that time and its UTC offset.
        /// </summary>
        internal static DtvR02 GetDtvR02(GlobalState state, ZonedDateTime currentDateTime)
        {
            // The offset is formatted twice. TzOffset uses NodaTime's default Offset text, and
            // TzNewOffset uses the explicit invariant "+HH:mm" pattern, which always gives a sign,
            // hours and minutes; for example, an offset of five and a half hours gives "+05:30".
            // The two strings can therefore differ for the same offset.
            return new DtvR02
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = "SET_TIME" } },
                Tm = new Tm(currentDateTime),
                Tz = new Tz { TzOffset = new TZOffset { V = currentDateTime.Offset.ToString() }, TzNewOffset =  new TZNewOffset { V = currentDateTime.Offset.ToString("+HH:mm", CultureInfo.InvariantCulture)} }
            };
        }
        /// <summary>
        /// Generic directive carrying only the caller's command code. Unlike the SET_TIME form, it
        /// holds no time or time-zone elements.
        /// </summary>
        internal static DtvR01 GetDtvR01(GlobalState state, ZonedDateTime currentDateTime, string commandCode)
        {
            return new DtvR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Dtv = new Dtv { DtvCommandCd = new DtvCommandCd { V = commandCode } }
            };
        }

        internal static CfgR01 GetCfg(GlobalState state, ZonedDateTime currentDateTime, PoctConfig configuration)
        {
            // The CfgR01 constructor receives the message number, time and configuration and
            // builds the whole message itself, including its header.
            return new CfgR01(state.CurrentMessageNumber, currentDateTime, configuration);
        }

        /// <summary>
        /// Request message whose request code is copied from the argument unchanged.
        /// </summary>
        internal static ReqR01 GetReq(GlobalState state, ZonedDateTime currentDateTime, string request)
        {
            return new ReqR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Req = new Req { ReqRequestCd = new ReqRequestCd { V = request } }
            };
        }

        /// <summary>
        /// End-of-topic message; the Eot element is built from the same time and the topic name the
        /// caller gives.
        /// </summary>
        internal static EotR01 GetEot(GlobalState state, string topic, ZonedDateTime currentDateTime)
        {
            return new EotR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Eot = new Eot(currentDateTime, topic)
            };
        }

        /// <summary>
        /// Abnormal termination: reason "ABN" with a fixed explanatory note.
        /// </summary>
        internal static EndR01 GetAbnormalEnd(GlobalState state, ZonedDateTime currentDateTime)
        {
            return new EndR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Trm = new Trm
                {
                    TrmReasonCd = new TrmReasonCd { V = "ABN" },
                    TrmNoteText = new TrmNoteText { V = "Forced termination" }
                }
            };
        }

        /// <summary>
        /// Normal termination: reason "NRM" and no note, unlike the abnormal form.
        /// </summary>
        internal static EndR01 GetNormalEnd(GlobalState state, ZonedDateTime currentDateTime)
        {
            return new EndR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Trm = new Trm
                {
                    TrmReasonCd = new TrmReasonCd { V = "NRM" }
                }
            };
        }

        /// <summary>
        /// Full comment list. The comments array must not be null, because its Length sizes the
        /// list. Only each comment's text is sent.
        /// </summary>
        internal static CmtlR01 GetCmtl01(GlobalState state, ZonedDateTime currentDateTime, PoctComment[] comments)
        {
            // The capacity matches the array, but null entries are skipped, so the list can end up
            // shorter than the array.
            var result = new CmtlR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Cmt = new List<Cmt>(comments.Length)
            };

            foreach (var comment in comments)
            {
                if (comment is null)
                {
                    continue;
                }

                var cmt = new Cmt
                {
                    CmtText = new CmtText { V = comment.Comment }
                };
                result.Cmt.Add(cmt);
            }

            return result;
        }

        internal static CmtlR02 GetCmtl02(GlobalState state, ZonedDateTime currentDateTime, PoctComment[] comments)
        {
            // One update action covers the whole batch. If any non-null comment is marked removed,
            // every comment in the message goes out under "D"; otherwise all go out under "I". For
            // example, three comments with one removed are all sent in a single "D" update.
            bool isRemoved = Array.Exists(comments, c => c?.IsRemoved == true);
            var result = new CmtlR02
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Upd = new Upd
                {
                    UpdAction = new UpdAction { V = isRemoved ? "D" : "I" },
                    Cmt = new List<Cmt>(comments.Length)
                }
            };
            // Same copying as the full list: nulls are skipped and only the text is kept.
            foreach (var comment in comments)
            {
                if (comment is null)
                {
                    continue;
                }

                var cmt = new Cmt
                {
                    CmtText = new CmtText { V = comment.Comment }
                };
                result.Upd.Cmt.Add(cmt);
            }

            return result;
        }

        /// <summary>
        /// Full operator list. A null collection gives a message with an empty operator list.
        /// </summary>
        internal static OplR01 GetOpl01(GlobalState state, ZonedDateTime currentDateTime, IReadOnlyCollection<PoctOperator> operators)
        {
            var result = new OplR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Opr = new List<Opr>(operators?.Count ?? 0)
            };
            foreach (var op in operators ?? Enumerable.Empty<PoctOperator>())
            {
                if (op is null)
                {
                    continue;
                }

                // OprName is only added when Name is non-empty, and each name part only when that
                // part is non-empty. Acc is only present when AccessControl exists. Inside it,
                // missing values stay null. Dates are written as an invariant yyyy-MM-dd followed
                // by a fixed "T00:00:00", which drops any time of day. Each method string becomes
                // its own AccMethodCd, and the password is passed through as is.
                var opr = new Opr
                {
                    OprOperatorId = new OprOperatorId { V = op.Id },
                    OprName = string.IsNullOrEmpty(op.Name) ? null : new OprName
                    {
                        V = op.Name ?? string.Empty,
                        Fam = string.IsNullOrEmpty(op.LastName) ? null : new Fam { V = op.LastName},
                        Giv = string.IsNullOrEmpty(op.FirstName) ? null : new Giv { V = op.FirstName},
                        Mid = string.IsNullOrEmpty(op.MiddleName) ? null : new Mid { V = op.MiddleName}
                    },
                    Acc = op.AccessControl == null
                        ? null
                        : new Acc
                        {
                            AccMethodCd = op.AccessControl?.Methods?.Select(m => new AccMethodCd { V = m }).ToList(),
                            AccExpirationDate = op.AccessControl?.ExpirationDate == null ? null : new AccExpirationDate { V = $"{op.AccessControl?.ExpirationDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                            AccPermissionLevelCd = op.AccessControl?.PermissionLevel == null ? null : new AccPermissionLevelCd { V = op.AccessControl?.PermissionLevel},
                            AccPassword = op.AccessControl?.Password,
                            AccActiveDate = op.AccessControl?.ActiveDate == null ? null : new AccActiveDate { V = $"{op.AccessControl?.ActiveDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                            AccSTATAllowed = op.AccessControl?.StatAllowed == null ? null : new AccSTATAllowed { V = op.AccessControl?.StatAllowed},
                            AccWebserverAllowed = op.AccessControl?.WebserverAllowed == null ? null : new AccWebserverAllowed { V = op.AccessControl?.WebserverAllowed},
                        }
                };
                // Operators are added in the order the collection gives them.
                result.Opr.Add(opr);
            }

            return result;
        }

        /// <summary>
        /// The update action comes from casting the UpdateAction enum value to a char. A member
        /// whose value is the character code of 'D' is therefore sent as the one-letter string "D".
        /// </summary>
        internal static OplR02 GetOpl02(GlobalState state, ZonedDateTime currentDateTime, PoctUpdateOperators operatorListMessage)
        {
            var result = new OplR02
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Upd = new Upd
                {
                    UpdAction = new UpdAction { V = ((char)operatorListMessage.UpdateAction).ToString() },
                    Opr = new List<Opr>(operatorListMessage.Operators?.Count ?? 0)
                }
            };

            // If Operators is null, the comparison is false, just as it is for an empty
            // collection. Either way the update is sent with its action and no operators.
            if (operatorListMessage.Operators?.Count > 0)
            {
                foreach (var op in operatorListMessage.Operators)
                {
                    if (op is null)
                    {
                        continue;
                    }

                    // Builds each operator exactly as GetOpl01 does, so a change to one mapping
                    // usually needs the same change in the other.
                    var opr = new Opr
                    {
                        OprOperatorId = new OprOperatorId { V = op.Id },
                        OprName = string.IsNullOrEmpty(op.Name) ? null : new OprName
                        {
                            V = op.Name ?? string.Empty,
                            Fam = string.IsNullOrEmpty(op.LastName) ? null : new Fam { V = op.LastName},
                            Giv = string.IsNullOrEmpty(op.FirstName) ? null : new Giv { V = op.FirstName},
                            Mid = string.IsNullOrEmpty(op.MiddleName) ? null : new Mid { V = op.MiddleName}
                        },
                        Acc = op.AccessControl == null
                        ? null
                        : new Acc
                        {
                            AccMethodCd = op.AccessControl?.Methods?.Select(m => new AccMethodCd { V = m }).ToList(),
                            AccExpirationDate = op.AccessControl?.ExpirationDate == null ? null : new AccExpirationDate { V = $"{op.AccessControl?.ExpirationDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                            AccPermissionLevelCd = op.AccessControl?.PermissionLevel == null ? null : new AccPermissionLevelCd { V = op.AccessControl?.PermissionLevel},
                            AccPassword = op.AccessControl?.Password,
                            AccActiveDate = op.AccessControl?.ActiveDate == null ? null : new AccActiveDate { V = $"{op.AccessControl?.ActiveDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                            AccSTATAllowed = op.AccessControl?.StatAllowed == null ? null : new AccSTATAllowed { V = op.AccessControl?.StatAllowed},
                            AccWebserverAllowed = op.AccessControl?.WebserverAllowed == null ? null : new AccWebserverAllowed { V = op.AccessControl?.WebserverAllowed},
                        }
                    };
                    result.Upd.Opr.Add(opr);
                }
            }

            return result;
        }

        /// <summary>
        /// Full patient list. A null collection gives an empty list.
        /// </summary>
        internal static PtlR01 GetPtl01(GlobalState state, ZonedDateTime currentDateTime, IReadOnlyCollection<PoctPatient> patients)
        {
            var result = new PtlR01
            { 
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber), 
                Pt = new List<Pt>(patients?.Count ?? 0) 
            };
            foreach (var patient in patients ?? Enumerable.Empty<PoctPatient>())
            {
                if (patient is null)
                {
                    continue;
                }

                // Unlike the operator name, the patient name parts are checked only for null, so
                // empty strings are still sent as elements. PtName is always present, and its
                // value becomes the empty string when Name is null. A height or weight unit is
                // only sent together with a height or weight value. The birth date uses the same
                // date-plus-midnight form as the operator dates.
                var pt = new Pt
                {
                    PtPatientId = new PtPatientId { V = patient.PID },  
                    PtBirthDate = patient.BirthDate == null ? null : new PtBirthDate { V = $"{patient.BirthDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                    PtName = new PtName { V = patient.Name ?? string.Empty, Fam = patient.FamilyName == null ? null : new Fam { V = patient.FamilyName}, Giv = patient.GivenName == null ? null : new Giv { V = patient.GivenName}, Mid = patient.MiddleName == null ? null : new Mid { V = patient.MiddleName} },
                    PtLocation = patient.Location == null ? null : new PtLocation { V = patient.Location},
                    PtGender = patient.Gender == null ? null : new PtGender { V = patient.Gender},
                    PtHeight = patient.Height == null ? null : new PtHeight { V  = patient.Height, U = patient.HeightUnit},
                    PtWeight = patient.Weight == null ? null : new PtWeight { V = patient.Weight, U = patient.WeightUnit}
                };
                result.Pt.Add(pt);
            }

            return result;
        }

        /// <summary>
        /// Patient update. The action letter comes from the enum value cast to a char, as in
        /// GetOpl02.
        /// </summary>
        internal static PtlR02 GetPtl02(GlobalState state, ZonedDateTime currentDateTime, PoctUpdatePatients patientListMessage)
        {
            var result = new PtlR02
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Upd = new Upd
                {
                    UpdAction = new UpdAction { V = ((char)patientListMessage.UpdateAction).ToString() },
                    Pt =  new List<Pt>(patientListMessage?.Patients?.Count ?? 0)
                }
            };
            // If Patients is null, the update is sent with its action and an empty patient list.
            if (patientListMessage.Patients != null)
            {
                foreach (var patient in patientListMessage.Patients)
                {
                    if (patient is null)
                    {
                        continue;
                    }

                    // Builds each patient the same way as GetPtl01, so both must be kept in step.
                    var pt = new Pt
                    {
                        PtPatientId = new PtPatientId { V = patient.PID },
                        PtBirthDate = patient.BirthDate == null ? null : new PtBirthDate { V = $"{patient.BirthDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}T00:00:00" },
                        PtName = new PtName { V = patient.Name ?? string.Empty, Fam = patient.FamilyName == null ? null : new Fam { V = patient.FamilyName}, Giv = patient.GivenName == null ? null : new Giv { V = patient.GivenName}, Mid = patient.MiddleName == null ? null : new Mid { V = patient.MiddleName} },
                        PtLocation = patient.Location == null ? null : new PtLocation { V = patient.Location},
                        PtGender = patient.Gender == null ? null : new PtGender { V = patient.Gender},
                        PtHeight = patient.Height == null ? null : new PtHeight { V  = patient.Height, U = patient.HeightUnit},
                        PtWeight = patient.Weight == null ? null : new PtWeight { V = patient.Weight, U = patient.WeightUnit}
                    };
                    result.Upd.Pt.Add(pt);
                }
            }

            return result;
        }

        /// <summary>
        /// Full material list. A null array or null entries give fewer or no materials.
        /// </summary>
        internal static MatlR01 GetMatl01(GlobalState state, ZonedDateTime currentDateTime, PoctMaterial?[] materials)
        {
            var result = new MatlR01
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Mat = new List<Mat>(materials != null ? materials.Length : 0)
            };
            if (materials != null)
            {
                foreach (var material in materials)
                {
                    if (material is null)
                    {
                        continue;
                    }

                    // QC liquids are typed "LQC" and every other material "RGT". The lot number is
                    // copied unchanged.
                    var mat = new Mat
                    {
                        MatType = new MatType
                        {
                            V = material.IsQCLiquid ? "LQC" : "RGT"
                        },
                        MatLotNumber = new MatLotNumber
                        {
                            V = material.LotNumber
                        }
                    };
                    result.Mat.Add(mat);
                }
            }

            return result;
        }

        /// <summary>
        /// Material update. The materials array must not be null, since Any and Length are read
        /// from it directly.
        /// </summary>
        internal static MatlR02 GetMatl02(GlobalState state, ZonedDateTime currentDateTime, PoctMaterial[] materials)
        {
            // As with comments, a single removed material makes the whole batch a "D" update;
            // otherwise the batch is "I".
            bool isRemoved = materials.Any(x => x?.IsRemoved == true);
            var result = new MatlR02
            {
                Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
                Upd = new Upd
                {
                    UpdAction = new UpdAction { V = isRemoved ? "D" : "I" },
                    Mat = new List<Mat>(materials != null ? materials.Length : 0)
                }
            };
            // An empty array returns an "I" update with no materials, because nothing in it can be
            // marked removed.
            if (materials.Length == 0)
            {
                return result;
            }
            foreach (var material in materials)
            {
                if (material is null)
                {
                    continue;
                }

                // Builds each material the same way as GetMatl01: its type from the QC-liquid flag
                // and its lot number.
                var mat = new Mat
                {
                    MatType = new MatType
                    {
                        V = material.IsQCLiquid ? "LQC" : "RGT"
                    },
                    MatLotNumber = new MatLotNumber
                    {
                        V = material.LotNumber
                    }
                };
                result.Upd.Mat.Add(mat);
            }
            return result;
        }
}
