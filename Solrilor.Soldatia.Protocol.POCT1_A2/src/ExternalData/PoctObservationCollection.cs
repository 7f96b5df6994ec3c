/*
 * Turns parsed observation messages into flat external-data objects: ObsR01 patient results and
 * ObsR02 quality-control results. Both mappers turn each service record into one output item. They
 * read single values through null-conditional chains and build a nested object, such as specimen,
 * reagent, operator, access control, order or patient, only when its segment exists. Otherwise
 * that member stays null. The role, reason and status codes of both mappers go through the same
 * three public switch methods, so changing one of those changes both outputs. The reagent,
 * operator and access-control blocks are written out twice, once in each mapper, so an edit to one
 * copy must be repeated in the other.
 */
#region using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

using System.Collections.Generic;
using System.Collections.Immutable;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
#endregion

namespace Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;

/// <summary>
/// Maps parsed POCT1-A2 observation messages into flat external data objects; every nested segment
/// is optional, so each field falls back to null rather than throwing.
/// </summary>
public static class PoctObservationCollection
{
    #region Public Methods

    /// <summary>
    /// A null message or one without service records yields an empty list, never null, so callers
    /// can iterate without checks.
    /// </summary>
    internal static List<PoctPatientObservation> GetPatientObservations(ObsR01? obsR01)
    {
        // The property pattern fails both for a null message and for a message whose Svc list is
        // null, so one test covers both cases. Observations under a record are built only when
        // both Pt and Pt.Obs exist. If either is missing, that record's Observations is null
        // rather than an empty list. For example, a message with two service records where only
        // the second has a patient yields two items, and the first has null Patient and null
        // Observations.
        if (obsR01 is { Svc: not null })
        {
            // One output item per service record, in the same order as received.
            return obsR01.Svc.ConvertAll(svc => new PoctPatientObservation
            {
                ObservationDateTime = svc.SvcObservationDttm?.DateTime,
                ServiceRole = GetServiceRole(svc.SvcRoleCd?.V),
                ServiceReason = GetServiceReason(svc.SvcReasonCd?.V),
                ServiceStatus = GetServiceStatus(svc.SvcStatusCd?.V),
                Sequence = svc.SvcSequenceNbr?.V,
                Specimen = svc.Spc is { } s
                    ? new PoctSpecimen
                    {
                        DateTime = s.SpcSpecimenDttm?.DateTime,
                        Id = s.SpcId?.V,
                        Source = s.SpcSource?.V,
                        Type = s.SpcTypeCd?.V
                    }
                    : null,
                Reagent = svc.Rgt is { } r
                    ? new PoctReagent
                    {
                        Name = r.RgtName?.V,
                        LotNumber = r.RgtLotNumber?.V,
                        ExpirationDate = r.RgtExpirationDate?.DateTime
                    }
                    : null,
                Operator = svc.Opr is { } opr
                    ? new PoctOperator
                    {
                        Id = opr.OprOperatorId?.V,
                        Name = opr.OprName?.V,
                        FirstName = opr.OprName?.Giv?.V,
                        LastName = opr.OprName?.Fam?.V,
                        AccessControl = opr.Acc is { } acc
                            ? new PoctAccessControl
                            {
                                ActiveDate = acc.AccActiveDate?.DateTime,
                                ExpirationDate = acc.AccExpirationDate?.DateTime,
                                Password = acc.AccPassword,
                                PermissionLevel = acc.AccPermissionLevelCd?.V,
                                Methods = acc.AccMethodCd?.ConvertAll(m => m.V).ToImmutableList(),
                                StatAllowed = acc.AccSTATAllowed?.V,
                                WebserverAllowed = acc.AccWebserverAllowed?.V
                            }
                            : null
                    }
                    : null,
                Order = svc.Ord is { } ord
                    ? new PoctOrder
                    {
                        Id = ord.OrdOrderId?.V,
                        UniversalServiceId = ord.OrdUniversalServiceId?.V,
                        UniversalServiceIdDN = ord.OrdUniversalServiceId?.DN,
                        UniversalServiceIdSN = ord.OrdUniversalServiceId?.SN,
                        UniversalServiceIdSV = ord.OrdUniversalServiceId?.SV,
                        UniversalServiceIdS = ord.OrdUniversalServiceId?.S,
                        Provider = ord.OrdOrderingProviderId?.V
                    }
                    : null,
                Patient = svc.Pt is { } p
                    ? new PoctPatient
                    {
                        PID = p.PtPatientId?.V,
                        Location = p.PtLocation?.V,
                        Name = p.PtName?.V,
                        FamilyName = p.PtName?.Fam?.V,
                        GivenName = p.PtName?.Giv?.V,
                        BirthDate = p.PatientDOB,
                        Gender = p.PtGender?.V,
                        Height = p.PtHeight?.V,
                        HeightUnit = p.PtHeight?.U,
                        Weight = p.PtWeight?.V,
                        WeightUnit = p.PtWeight?.U
                    }
                    : null,
                Observations = svc.Pt?.Obs is not null
                    ? svc.Pt.Obs.ConvertAll(obs => new PoctObservation
                    {
                        ObservationId = obs.ObsObservationId?.V,
                        ObservationIdSN = obs.ObsObservationId?.SN,
                        ObservationIdDN = obs.ObsObservationId?.DN,
                        QualitativeValue = obs.ObsQualitativeValue?.V,
                        Value = obs.ObsValue?.V,
                        Unit = obs.ObsValue?.U,
                        Status = obs.ObsStatusCd?.V,
                        Method = obs.ObsMethodCd?.V,
                        Interpretation = obs.ObsInterpretationCd?.V,
                        Comments = obs.Nte?.ConvertAll(c => c.NteText?.V)!.ToArray()
                    })
                    : null
                ,
                Comments = svc.Nte?.ConvertAll(c => c.NteText?.V)!.ToArray()
            });
        }

        // Capacity zero keeps the empty result cheap while still giving callers a mutable list.
        return new List<PoctPatientObservation>(0);
    }

    /// <summary>
    /// Quality-control counterpart of the patient mapping: control details come from the Ctc
    /// segment and observations hang under it instead of under the patient.
    /// </summary>
    internal static List<PoctNonPatientObservation> GetNonPatientObservations(ObsR02? obsR02)
    {
        // Same empty-list rule as the patient mapping when the message or its service records are
        // missing.
        if (obsR02 is { Svc: not null })
        {
            // Unlike patient results, these observations also carry critical and normal low/high
            // limits with their units.
            return obsR02.Svc.ConvertAll(svc => new PoctNonPatientObservation
            {
                ObservationDateTime = svc.SvcObservationDttm?.DateTime,
                ControlName = svc.Ctc?.Name?.V,
                ControlLevel = svc.Ctc?.LevelCd?.V,
                ServiceRole = GetServiceRole(svc.SvcRoleCd?.V),
                ServiceReason = GetServiceReason(svc.SvcReasonCd?.V),
                ServiceStatus = GetServiceStatus(svc.SvcStatusCd?.V),
                Sequence = svc.SvcSequenceNbr?.V,
                ControlLotNumber = svc.Ctc?.LotNumber?.V,
                ControlCalVerRepetition = svc.Ctc?.CalVerRepetition?.V,
                ControlExpirationDateTime = svc.Ctc?.ExpirationDate?.DateTime,
                Reagent = svc.Rgt is { } r
                    ? new PoctReagent
                    {
                        Name = r.RgtName?.V,
                        LotNumber = r.RgtLotNumber?.V,
                        ExpirationDate = r.RgtExpirationDate?.DateTime
                    }
                    : null,
                Operator = svc.Opr is { } opr
                    ? new PoctOperator
                    {
                        Id = opr.OprOperatorId?.V,
                        Name = opr.OprName?.V,
                        FirstName = opr.OprName?.Giv?.V,
                        LastName = opr.OprName?.Fam?.V,
                        AccessControl = opr.Acc is { } acc
                            ? new PoctAccessControl
                            {
                                ActiveDate = acc.AccActiveDate?.DateTime,
                                ExpirationDate = acc.AccExpirationDate?.DateTime,
                                Password = acc.AccPassword,
                                PermissionLevel = acc.AccPermissionLevelCd?.V,
                                Methods = acc.AccMethodCd?.ConvertAll(m => m.V).ToImmutableList(),
                                StatAllowed = acc.AccSTATAllowed?.V,
                                WebserverAllowed = acc.AccWebserverAllowed?.V
                            }
                            : null
                    }
                    : null,
                Observations = svc.Ctc?.Obs is not null
                    ? svc.Ctc.Obs.ConvertAll(obs => new PoctObservation
                    {
                        ObservationId = obs.ObsObservationId?.V,
                        ObservationIdSN = obs.ObsObservationId?.SN,
                        ObservationIdDN = obs.ObsObservationId?.DN,
                        QualitativeValue = obs.ObsQualitativeValue?.V,
                        Value = obs.ObsValue?.V,
                        Unit = obs.ObsValue?.U,
                        Status = obs.ObsStatusCd?.V,
                        Method = obs.ObsMethodCd?.V,
                        Interpretation = obs.ObsInterpretationCd?.V,
                        CriticalHighLimit = obs.ObsCriticalLowHighLimit?.High,
                        CriticalLowLimit = obs.ObsCriticalLowHighLimit?.Low,
                        CriticalLimitUnit = obs.ObsCriticalLowHighLimit?.U,
                        NormalHighLimit = obs.ObsNormalLowHighLimit?.High,
                        NormalLowLimit = obs.ObsNormalLowHighLimit?.Low,
                        NormalLimitUnit = obs.ObsNormalLowHighLimit?.U,
                        Comments = obs.Nte?.ConvertAll(c => c.NteText?.V)!.ToArray()
                    })
                    : null
                ,
                Comments = svc.Nte?.ConvertAll(c => c.NteText?.V)!.ToArray()
            });
        }

        // This is reached only for a null message or a null Svc list. A present but empty Svc list
        // goes through ConvertAll above and also yields an empty list, so a caller cannot tell
        // these cases apart from the result.
        return new List<PoctNonPatientObservation>(0);
    }

    /// <summary>
    /// Any code other than NRM or OVR, including null, maps to Unknown rather than failing.
    /// </summary>
    public static PoctObservationServiceStatus GetServiceStatus(string? statusCode) => statusCode switch
    {
        "NRM" => PoctObservationServiceStatus.Normal,
        "OVR" => PoctObservationServiceStatus.Override,
        _ => PoctObservationServiceStatus.Unknown
    };

    /// <summary>
    /// Unrecognised or missing role codes become Unknown, so new device roles do not break parsing.
    /// </summary>
    public static PoctObservationServiceRole GetServiceRole(string? roleCode) => roleCode switch
    {
        "OBS" => PoctObservationServiceRole.Observation,
        "LQC" => PoctObservationServiceRole.LiquidQC,
        "EQC" => PoctObservationServiceRole.ElectronicQC,
        "CVR" => PoctObservationServiceRole.CalibrationVerification,
        "CAL" => PoctObservationServiceRole.Calibration,
        "PRF" => PoctObservationServiceRole.Proficiency,
        _ => PoctObservationServiceRole.Unknown
    };

    /// <summary>
    /// A missing or unrecognised reason is treated as New, not Unknown; only RES and EDT are
    /// distinguished.
    /// </summary>
    public static PoctObservationServiceReason GetServiceReason(string? reasonCode) => reasonCode switch
    {
        "RES" => PoctObservationServiceReason.Resend,
        "EDT" => PoctObservationServiceReason.Edited,
        _ => PoctObservationServiceReason.New
    };

    #endregion
}
