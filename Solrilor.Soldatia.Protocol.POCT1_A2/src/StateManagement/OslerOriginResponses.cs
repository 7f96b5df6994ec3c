/*
 * Builds the two order-list messages for one patient from the external patient and order data.
 * Both builders fill the same fields: a header stamped with the given time and the state's current
 * message number, the patient id, and one order entry per order, so the result differs only in
 * message type.
 */
using System.Collections.Immutable;
using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

/// <summary>
/// The order list of one patient: OLR01 makes the device clear its list first, OLR02 adds to it.
/// </summary>
public static class OslerOriginResponses
{
    internal static OslerOriginOLR01 GetOLR01(GlobalState state, ZonedDateTime currentDateTime, PoctPatient patient, ImmutableList<PoctOrder> orders) =>
        new() { Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber), Pt = GetPt(patient), Ord = GetOrd(orders) };

    internal static OslerOriginOLR02 GetOLR02(GlobalState state, ZonedDateTime currentDateTime, PoctPatient patient, ImmutableList<PoctOrder> orders) =>
        new() { Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber), Pt = GetPt(patient), Ord = GetOrd(orders) };

    /// <summary>
    /// Only the patient's PID is carried into the message.
    /// </summary>
    private static Pt GetPt(PoctPatient patient) => new() { PtPatientId = new PtPatientId { V = patient.PID } };

    /// <summary>
    /// Orders keep their list order; an empty list gives no order entries, and a null Provider or
    /// Id leaves that element out.
    /// </summary>
    private static List<Ord> GetOrd(ImmutableList<PoctOrder> orders) => orders.ConvertAll(order => new Ord
    {
        OrdUniversalServiceId = new OrdUniversalServiceId
        {
            V = order.UniversalServiceId, DN = order.UniversalServiceIdDN, S = order.UniversalServiceIdS,
            SN = order.UniversalServiceIdSN, SV = order.UniversalServiceIdSV
        },
        OrdOrderingProviderId = order.Provider is null ? null : new OrdOrderingProviderId { V = order.Provider },
        OrdOrderId = order.Id is null ? null : new OrdOrderId { V = order.Id }
    }).ToList();
}
