/*
 * Turns parsed HL7 messages from a device into calls on a ConnectorClient, and packs the resulting
 * handlers into one HL7Commands object for a device id. Patient-bearing messages become
 * ReceivedPatient lists, which go to ReceivePatientsFromLisAndHisAsync with a reason.
 * Order-bearing messages (ORM, OMG, OML) become ReceivedOrder lists, which go in a
 * ReceivedOrderRequest to SaveOrdersFromHl7Async. Every handler except the timeout one is passed
 * through protocolCapabilities.GetFilteredCapability before use. The helpers at the bottom hold
 * the shared field mapping, so all patient and order handlers read identifiers the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;
using NodaTime.Text;
using ELRETRA.DeviceConnector.Core.Client;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

namespace ELRETRA.DeviceConnector.Core.Commands
{
    /// <summary>
    /// Маппер протокола HL7 АЦЛ в протокол общения со стороны ЕКФД
    /// </summary>
    public static class HL7CommandsMapper
    {
        /// <summary>
        /// Получить команды протокола HL7
        /// </summary>
        /// <param name="client"> Клиент общения со АЦЛ </param>
        /// <param name="protocolCapabilities">Возможности по протоколу</param>
        /// <param name="deviceId">Идентификатор устройства</param>
        /// <returns> Команды общения с устройством </returns>
        public static HL7Commands GetHL7Commands(int deviceId, ProtocolCapabilities protocolCapabilities, ConnectorClient client)
        {
            // The timeout handler reports a Timeout reason with an empty patient list, so the
            // client is told about the event without any patient data; it is not passed through
            // GetFilteredCapability.
            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveTimeout timeoutCommand = async invokerId
                => await client.ReceivePatientsFromLisAndHisAsync(new List<ReceivedPatient>(), PatientHl7UpdateReason.Timeout, invokerId);

            // This and the next three handlers differ only in the PatientHl7UpdateReason they
            // send; each maps the message's identification and visit into a single
            // ReceivedPatient.
            var saveUpdatedPatientFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveUpdatedPatient>(async (invokerId, patient) =>
            {
                var receivedPatient = GetReceivedPatient(patient.PatientIdentification, patient.PatientVisit);
                await client.ReceivePatientsFromLisAndHisAsync(new List<ReceivedPatient>() { receivedPatient }, PatientHl7UpdateReason.Update, invokerId);
            });

            var saveTransferedPatientFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveTransferedPatient>(async (invokerId, patient) =>
            {
                var receivedPatient = GetReceivedPatient(patient.PatientIdentification, patient.PatientVisit);
                await client.ReceivePatientsFromLisAndHisAsync(new List<ReceivedPatient>() { receivedPatient }, PatientHl7UpdateReason.Transfer, invokerId);
            });

            var saveDischargedPatientFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveDischargedPatient>(async (invokerId, patient) =>
            {
                var receivedPatient = GetReceivedPatient(patient.PatientIdentification, patient.PatientVisit);
                await client.ReceivePatientsFromLisAndHisAsync(new List<ReceivedPatient>() { receivedPatient }, PatientHl7UpdateReason.Discharge, invokerId);
            });

            var saveRegisteredPatientFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveRegisteredPatient>(async (invokerId, patient) =>
            {
                var receivedPatient = GetReceivedPatient(patient.PatientIdentification, patient.PatientVisit);
                await client.ReceivePatientsFromLisAndHisAsync(new List<ReceivedPatient>() { receivedPatient }, PatientHl7UpdateReason.Register, invokerId);
            });

            var requestPatientResponseFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveRequestedPatients>(async (invokerId, patient) =>
            {
                // Each query response yields one patient with its own visit; Select is lazy, so
                // the mapping runs when the client enumerates the sequence.
                var receivedPatients = patient.QueryResponses.Select(p => GetReceivedPatient(p.PatientIdentification, p.PatientVisit));
                await client.ReceivePatientsFromLisAndHisAsync(receivedPatients, PatientHl7UpdateReason.List, invokerId);
            });

            var tabularPatientListFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveTabularPatientList>(async (invokerId, patientList) =>
            {
                // A missing TableRowData becomes an empty list, so the client still receives a
                // List call, just with zero patients.
                List<ReceivedPatient>? patients = patientList
                    .TableRowData
                    ?.ConvertAll(GetPatientFromTabularResponse)
                    ?? new List<ReceivedPatient>();

                await client.ReceivePatientsFromLisAndHisAsync(patients, PatientHl7UpdateReason.List, invokerId);
            });
            var saveGeneralOrderFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveGeneralOrder>(async (_, orm) =>
            {
                List<ReceivedOrder> receivedOrders = new List<ReceivedOrder>();
                // One ReceivedOrder is built per order group, in message order.
                foreach (GeneralOrderOrder order in orm.GeneralOrderOrders)
                {
                    string orderControl = order.CommonOrder.OrderControl;
                    string? orderStatus = order.CommonOrder.OrderStatus;
                    string? location = order.CommonOrder.EnterersLocation?.ComprehensiveLocationIdentifier?.Identifier;
                    // The LIS order id comes from the common order's placer number, or else from
                    // the observation request's (see GetOrderLisId).
                    string? originOrderLisId = GetOrderLisId(order.CommonOrder, order.OrderDetails?.ObservationRequest);
                    // When OrderDetails is null the whole chain evaluates to null despite the
                    // trailing !, so ResultTypeRaw is null for that order.
                    string orderTestRequestLisId = order.OrderDetails?.ObservationRequest.UniversalServiceIdentifier.Identifier!;
                    receivedOrders.Add(new ReceivedOrder
                    {
                        OrderControlRaw = orderControl,
                        OrderStatusRaw = orderStatus!,
                        OrderLisId = originOrderLisId!,
                        ResultTypeRaw = orderTestRequestLisId,
                        Location = location
                    });
                }

                // A message with no order groups produces no client call at all.
                if (receivedOrders.Any())
                {

                    // The patient is optional; without one, the request carries only the orders.
                    var request = new ReceivedOrderRequest()
                    {
                        Patient = orm.Patient == null ? null : GetReceivedPatient(orm.Patient, orm.PatientVisit),
                        Orders = receivedOrders,
                        MessageType = OrderMessageType.ORM
                    };
                    await client.SaveOrdersFromHl7Async(request);
                }
            });
            var saveOmgFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveOmg>(async (_, omg) =>
            {
                List<ReceivedOrder> receivedOrders = new List<ReceivedOrder>();
                foreach (GeneralClinicalOrderOrder gco in omg.GeneralClinicalOrders)
                {
                    string orderControl = gco.CommonOrder.OrderControl;
                    string? orderStatus = gco.CommonOrder.OrderStatus;
                    string? location = gco.CommonOrder.EnterersLocation?.ComprehensiveLocationIdentifier?.Identifier;
                    // In OMG the observation request sits directly on the order group, one level
                    // shallower than in ORM's OrderDetails.
                    string? originOrderLisId = GetOrderLisId(gco.CommonOrder, gco.ObservationRequest);
                    string orderTestRequestLisId = gco.ObservationRequest.UniversalServiceIdentifier.Identifier;
                    receivedOrders.Add(new ReceivedOrder
                    {
                        OrderControlRaw = orderControl,
                        OrderStatusRaw = orderStatus!,
                        OrderLisId = originOrderLisId!,
                        ResultTypeRaw = orderTestRequestLisId,
                        Location = location
                    });
                }

                if (receivedOrders.Any())
                {
                    ReceivedOrderRequest request = new ReceivedOrderRequest()
                    {
                        Patient = omg.PatientIdentification == null ? null : GetReceivedPatient(omg.PatientIdentification, null),
                        Orders = receivedOrders,
                        MessageType = OrderMessageType.OMG
                    };

                    await client.SaveOrdersFromHl7Async(request);
                }
            });

            // These load, result and OUL slots are left null and handed to HL7Commands as they
            // are.
            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.LoadDisplayResponse loadDisplayResponseFunc = null;
            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.LoadObservationResults loadObservationResultsFunc = null;

            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveObservationResults saveObservationResultsFunc = null;

            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveOul saveOulFunc = null;
            var saveOmlFuncFiltered = protocolCapabilities.GetFilteredCapability<Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveOml>(async (_, oml) =>
                {
                    List<ReceivedOrder> receivedOrders = new List<ReceivedOrder>();
                    // OML nests the observation request one level deeper, under
                    // order.ObservationRequest.ObservationRequest.
                    foreach (OrderOml order in oml.Orders)
                    {
                        string orderControl = order.CommonOrder.OrderControl;
                        string? orderStatus = order.CommonOrder.OrderStatus;
                        string? location = order.CommonOrder.EnterersLocation?.ComprehensiveLocationIdentifier?.Identifier;
                        // If the outer ObservationRequest is missing, the LIS id falls back to the
                        // common order's placer number alone.
                        string? originOrderLisId = GetOrderLisId(order.CommonOrder, order.ObservationRequest?.ObservationRequest);
                        // Here ResultTypeRaw is null when the observation request group is absent.
                        string? orderTestRequestLisId = order.ObservationRequest?.ObservationRequest.UniversalServiceIdentifier.Identifier;
                        receivedOrders.Add(new ReceivedOrder
                        {
                            OrderControlRaw = orderControl,
                            OrderStatusRaw = orderStatus!,
                            OrderLisId = originOrderLisId!,
                            ResultTypeRaw = orderTestRequestLisId,
                            Location = location
                        });
                    }

                    if (receivedOrders.Any())
                    {
                        ReceivedOrderRequest request = new ReceivedOrderRequest()
                        {
                            Patient = oml.Patient?.PatientIdentification == null ? null : GetReceivedPatient(oml.Patient.PatientIdentification, oml.Patient.Visit?.PatientVisit),
                            Orders = receivedOrders,
                            MessageType = OrderMessageType.OML,
                        };
                        await client.SaveOrdersFromHl7Async(request);
                    }
                });
            // The DFT slot is likewise left null.
            Solrilor.Soldatia.Protocol.HL7.Commands.HL7CommandDefinitions.SaveDft saveDftFunc = null;

            // Arguments are positional, so this order must follow the HL7Commands constructor's
            // parameter order exactly.
            return new HL7Commands(
                deviceId,
                loadDisplayResponseFunc,
                loadObservationResultsFunc,
                saveTransferedPatientFuncFiltered,
                saveDischargedPatientFuncFiltered,
                saveRegisteredPatientFuncFiltered,
                saveUpdatedPatientFuncFiltered,
                saveObservationResultsFunc,
                requestPatientResponseFuncFiltered,
                tabularPatientListFuncFiltered,
                saveOulFunc,
                saveOmlFuncFiltered,
                saveDftFunc,
                timeoutCommand,
                saveGeneralOrderFuncFiltered,
                saveOmgFuncFiltered);
        }

        /// <summary>
        /// PatientIdentifierList, PatientName and FamilyName are dereferenced without null checks,
        /// so any message reaching this mapper must carry them or the call throws
        /// NullReferenceException.
        /// </summary>
        private static ReceivedPatient GetReceivedPatient(PatientIdentification patientIdentification, PatientVisit? patientVisit)
        {
            var receivedPatient = new ReceivedPatient
            {
                Pid = patientIdentification.PatientIdentifierList.IdNumber,
                Name = patientIdentification.PatientName.GivenName,
                Surname = patientIdentification.PatientName.FamilyName.Surname,
                MiddleName = patientIdentification.PatientName.SecondAndFurtherGivenNamesOrInitialsThereof,
            };
            receivedPatient.Sex = patientIdentification.AdministrativeSex?.Identifier;
            // BirthDate is null when no date is present; otherwise a LocalDate is rebuilt from its
            // parts, e.g. 1980/3/15 gives LocalDate(1980, 3, 15). The ?? 0 fallbacks are not
            // reached because Date was already checked to be non-null.
            receivedPatient.BirthDate = patientIdentification.BirthDate?.Date == null ? null : new NodaTime.LocalDate(patientIdentification.BirthDate?.Date?.Year ?? 0, patientIdentification.BirthDate?.Date?.Month ?? 0, patientIdentification.BirthDate?.Date?.Day ?? 0);
            // Both locations come only from the visit, so a null visit leaves them null.
            receivedPatient.AssignedPatientLocation = patientVisit?.AssignedPatientLocation?.ComprehensiveLocationIdentifier?.Identifier;
            receivedPatient.PriorPatientLocation = patientVisit?.PriorPatientLocation?.ComprehensiveLocationIdentifier?.Identifier;
            return receivedPatient;
        }

        /// <summary>
        /// Reads a table row by field position: 0 is the patient id, 1 the name, 3 the birth date
        /// and 4 the sex; field 2 is not read.
        /// </summary>
        private static ReceivedPatient GetPatientFromTabularResponse(TableRowData tableData)
        {
            // Only the first '^'-separated component is kept, e.g. "12345^^^X" gives "12345".
            string? pid = tableData.Fields.ElementAtOrDefault(0)?.Value != null ? tableData.Fields[0].Value.Split('^').FirstOrDefault() : null;
            // Surname is cut from field 1's raw value, while given and middle names come from that
            // field's parsed components 1 and 2. For example, "Smith^John^Paul" gives Smith, John
            // and Paul.
            string? surname = tableData.Fields.ElementAtOrDefault(1)?.Value?.Split('^').FirstOrDefault();
            string? givenName = tableData.Fields.ElementAtOrDefault(1)?.Components?.ElementAtOrDefault(1)?.Value;
            string? birthDateRaw = tableData.Fields.ElementAtOrDefault(3)?.Value != null ? tableData.Fields[3].Value : null;
            string? sexRaw = tableData.Fields.ElementAtOrDefault(4)?.Value != null ? tableData.Fields[4].Value : null;

            string? middleName = tableData.Fields.ElementAtOrDefault(1)?.Components?.ElementAtOrDefault(2)?.Value;

            // The raw text must be exactly yyyyMMdd: "19800315" parses as 15 March 1980, while
            // "1980-03-15" fails.
            var parsedBirthDate = LocalDatePattern.CreateWithInvariantCulture("yyyyMMdd").Parse(birthDateRaw);

            return new ReceivedPatient
            {
                Pid = pid,
                Surname = surname,
                Name = givenName,
                MiddleName = middleName,
                BirthDate = parsedBirthDate.Success ? parsedBirthDate.Value : null,
                Sex = sexRaw,
            };
        }

        /// <summary>
        /// The common order's placer number wins over the observation request's; when both are
        /// absent the result is null, which the callers store as OrderLisId.
        /// </summary>
        private static string? GetOrderLisId(CommonOrder orc, ObservationRequest? obr)
            => orc.PlacerOrderNumber?.Identifier ?? obr?.PlacerOrderNumber?.Identifier;
    }
}
