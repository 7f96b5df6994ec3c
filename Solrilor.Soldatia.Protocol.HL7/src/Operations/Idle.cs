/*
 * Runs the idle step of the HL7 session: ReceiveMessage first performs side effects and then
 * returns a ResponseResult that pairs the bytes to send with the next HL7State. Most inbound HL7
 * messages are answered with an acknowledgment whose header comes from state.HeaderOptions, and
 * the received message is stored in the state; most of them also move the session to a receiving
 * step. Messages loaded by the application are turned into outgoing HL7 after their sent callback
 * has run. A Timeout first passes every pending item to its save command in HL7Commands and then
 * clears the state. A Q03 query starts LoadSamplesTask in the background, which later writes
 * SamplesLoaded back through messagesChannel.
 */
using System.Threading.Channels;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dsr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using EventType = Solrilor.Soldatia.Protocol.HL7.Constants.EventType;
using MessageType = Solrilor.Soldatia.Protocol.HL7.Constants.MessageType;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oml;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Omg;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.StateManagement;
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Operations
{
    /// <summary>
    /// The session returns here from other steps, for example AbnormalTermination calls
    /// ChangeOperation(Idle). From here HelloMessage leads to Hello, ORU to ReceiveResults, OUL to
    /// ReceiveObservationMessage, OML to ReceiveLaboratoryOrderMessage, DFT to
    /// ReceiveFinancialTransactionMessage, and ADT, an inbound QBP Z75 and PatientsRequested lead
    /// to ReceivePatients. A stored QRY or a SamplesLoaded message leads to SendSamples. ORM and
    /// OMG are acknowledged and stored, but the operation stays Idle.
    /// </summary>
    internal class Idle : HL7Operation
    {
        /// <summary>
        /// The phases run in a fixed order: timeout saves, the Q03 check, the sent callbacks, and
        /// last the switch that picks the reply. Switch arms are matched top to bottom, and
        /// anything unmatched reaches the discard arm, which gives empty output and the unchanged
        /// state. CurrentMessageNumber goes into the outgoing header and is incremented only in the
        /// ORU, ORM, OMG and ADT arms. The ADT acknowledgment repeats the trigger event of the ADT
        /// it answers; the other acknowledgments use a fixed event. For PatientsRequested, a
        /// receiver at 2.3.1 gets a QRY A19 that is also stored through SetQuery, while one at 2.5
        /// gets a QBP Z75 that is not stored.
        /// </summary>
        public override async Task<ResponseResult> ReceiveMessage(HL7Message message, HL7State state,
            HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel)
        {
            // On timeout every pending item in the state is saved here, one after another. The
            // Timeout arm of the switch then clears them, so each save has to finish before the
            // state is reset. If a save throws, the clearing never happens.
            if (message is Timeout)
            {
                // Tracks whether any pending item was saved. SaveTimeout runs only when nothing
                // was pending, so an idle timeout is recorded once and never together with real
                // data.
                var anythingSaved = false;
                // Each check stands on its own, so one timeout can save several items, in this
                // order: results first and the general clinical order last. For example, with
                // ResultsToSave and GeneralOrder both set, two saves run, anythingSaved becomes
                // true, and SaveTimeout is skipped.
                if (state.ResultsToSave != null)
                {
                    // Each save is awaited before the next check starts, so the save commands for
                    // one timeout never overlap.
                    await commands.SaveObservationResults.Run(state.ResultsToSave);
                    anythingSaved = true;
                }

                if (state.PatientsToSave != null)
                {
                    await commands.SaveRequestedPatients.Run(state.PatientsToSave);
                    anythingSaved = true;
                }

                // Transfer, discharge, registration and update each have their own state member
                // and their own command, so a pending transfer and a pending registration are both
                // written on the same timeout.
                if (state.PatientToTransfer != null)
                {
                    await commands.SaveTransferedPatient.Run(state.PatientToTransfer);
                    anythingSaved = true;
                }

                if (state.PatientToDischarge != null)
                {
                    await commands.SaveDischargedPatient.Run(state.PatientToDischarge);
                    anythingSaved = true;
                }

                if (state.PatientToRegister != null)
                {
                    await commands.SaveRegisteredPatient.Run(state.PatientToRegister);
                    anythingSaved = true;
                }

                if (state.PatientToUpdate != null)
                {
                    await commands.SaveUpdatedPatient.Run(state.PatientToUpdate);
                    anythingSaved = true;
                }

                // Message-level items are reached only after the result item and all five patient
                // items have been handled for this timeout.
                if (state.ObservationMessageToSave != null)
                {
                    await commands.SaveOul.Run(state.ObservationMessageToSave);
                    anythingSaved = true;
                }

                if (state.LaboratoryOrderMessageToSave != null)
                {
                    await commands.SaveOml.Run(state.LaboratoryOrderMessageToSave);
                    anythingSaved = true;
                }

                if (state.DetailFinancialTransactionToSave != null)
                {
                    await commands.SaveDft.Run(state.DetailFinancialTransactionToSave);
                    anythingSaved = true;
                }

                if (state.TabularPatientListToSave != null)
                {
                    await commands.SaveTabularPatientList.Run(state.TabularPatientListToSave);
                    anythingSaved = true;
                }

                // The ORM and OMG arms store these orders and start the timer while staying in
                // Idle. In this step they are cleared only by the Timeout arm, after being saved
                // here.
                if (state.GeneralOrder != null)
                {
                    await commands.SaveGeneralOrder.Run(state.GeneralOrder);
                    anythingSaved = true;
                }

                if (state.GeneralClinicalOrder != null)
                {
                    await commands.SaveOmg.Run(state.GeneralClinicalOrder);
                    anythingSaved = true;
                }

                // anythingSaved is still false only when all twelve checks above found null.
                if (!anythingSaved)
                {
                    // SaveTimeout is given null because there is no pending item to pass.
                    await commands.SaveTimeout.Run(null);
                }
            }

            // A null Header.Value makes the trigger event null, so the comparison fails and no
            // load starts. SetQuery is called in three places: here for Q03, in the HL7QryMessage
            // arm for an inbound QRY, and in the PatientsRequested arm for the outgoing A19 query.
            // That last one is built a second time with the same arguments instead of reusing the
            // object that was sent. A Q03 QRY that reaches the HL7QryMessage arm is therefore
            // stored twice: once before the load starts and once in the switch.
            if (message is HL7QryMessage)
            {
                // Only a Q03 query starts the sample load. Any other QRY still falls through to
                // the switch below, which stores the query and moves to SendSamples.
                if (message.Header.Value?.MessageType.TriggerEvent == EventType.Q03)
                {
                    // The load is started without awaiting so the handler can reply at once. Its
                    // result comes back later through messagesChannel rather than through this
                    // response.
                    state.SetQuery((HL7QryMessage)message);
                    // LoadSamplesTask catches Exception around its whole body and logs it, so
                    // failures stay inside the discarded task. Meanwhile the handler goes straight
                    // on to the callbacks and the switch.
                    _ = Task.Run(async () =>
                    {
                        // ConfigureAwait(false) lets the rest of the load continue on any
                        // thread-pool thread instead of a captured context.
                        await LoadSamplesTask(commands, messagesChannel, state).ConfigureAwait(false);
                    });
                }
            }

            // The sent callbacks run before the outgoing message is built in the switch below.
            // They are awaited in turn, so a failing callback stops the message from being
            // produced.
            if (message is ResultsLoaded loadedUnsolicitedResults)
            {
                // Each of these six loaded types has its callback here and its own arm below. That
                // arm builds the outgoing message and returns the state unchanged, so the
                // operation stays Idle. LaboratoryOrderAcknowledgmentMessageLoaded and
                // SamplesLoaded have no callback step.
                await loadedUnsolicitedResults.ResultsSentCallback();
            }

            // The callback is called before the OUL output exists, so it has already run even if
            // building the message below fails.
            if (message is ObservationMessageLoaded loadedObservationMessage)
            {
                await loadedObservationMessage.ResultsSentCallback();
            }

            // The ORM arm maps each GeneralOrderOrders entry through
            // GeneralOrderOrderMapper.Instance. If that mapping throws, this callback has still
            // run.
            if (message is GeneralOrderMessageLoaded loadedGeneralOrderMessage)
            {
                await loadedGeneralOrderMessage.ResultsSentCallback();
            }

            // The OMG arm maps each order with the Omg GeneralClinicalOrderOrderMapper, one
            // segment model per order. ConvertAll keeps the list order.
            if (message is GeneralClinicalOrderMessageLoaded loadedGeneralClinicalOrderMessage)
            {
                await loadedGeneralClinicalOrderMessage.ResultsSentCallback();
            }

            // The OML arm passes Orders, NteSegments, Patient and Devices straight into
            // HL7OmlMessage without any mapping.
            if (message is LaboratoryOrderMessageLoaded loadedLaboratoryOrderMessage)
            {
                await loadedLaboratoryOrderMessage.ResultsSentCallback();
            }

            // The DFT arm always puts P03 in the header, while the model's own EventType is passed
            // to HL7DftMessage separately.
            if (message is DetailFinancialTransactionMessageLoaded detailFinancialTransactionMessage)
            {
                await detailFinancialTransactionMessage.ResultsSentCallback();
            }

            // An inbound message is acknowledged with the control id it carried. When the header
            // or its id is missing, "1" is used in its place.
            return message switch
            {
                HelloMessage =>
                    new ResponseResult(
                        new HL7NmdMessage(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.NMD,
                                    EventType.N02,
                                    MessageStructure.NMD_N02, state.GetTime()),
                                state.GetTime())
                            .GetOutput(),
                        state.ChangeOperation(Hello)),
                HL7OruMessage oruMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ACK, EventType.R01,
                                MessageStructure.ACK,
                                state.GetTime(), oruMessage.Header.Value),
                            oruMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddResults(oruMessage).ChangeOperation(ReceiveResults)
                            .IncrementMessageNumber()),
                HL7OulMessage oulMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ACK, EventType.R22,
                                MessageStructure.ACK,
                                state.GetTime(), oulMessage.Header.Value),
                            oulMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddObservationMessage(oulMessage)
                            .ChangeOperation(ReceiveObservationMessage)),
                HL7OrmMessage ormMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ORR, EventType.O02,
                                MessageStructure.ORR_O02,
                                state.GetTime(), ormMessage.Header.Value),
                            ormMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddGeneralOrder(ormMessage).IncrementMessageNumber()),
                HL7OmgMessage omgMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ORG, EventType.O20,
                                MessageStructure.ORG_O20,
                                state.GetTime(), omgMessage.Header.Value),
                            omgMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddGeneralClinicalOrder(omgMessage)
                            .IncrementMessageNumber()),
                HL7OmlMessage omlMessage =>
                    new ResponseResult(new HL7OrlMessage(
                            state.HeaderOptions.GetHeader(
                                state.CurrentMessageNumber,
                                MessageType.ORL,
                                EventType.O22,
                                MessageStructure.ORL_O22,
                                state
                                    .GetTime(),
                                omlMessage.Header.Value),
                            new HL7MsaSegment(
                                new MessageAcknowledgment(MessageStatus.Accepted,
                                    omlMessage.Header.Value?.MessageControlId ?? "1")
                                {
                                    TextMessage =
                                        "Message accepted", ErrorCondition = "0"
                                }),
                            omlMessage)
                        .GetOutput(),
                        state.StartTimer(messagesChannel).AddLaboratoryOrderMessage(omlMessage)
                            .ChangeOperation(ReceiveLaboratoryOrderMessage)),
                HL7DftMessage dftMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(
                                state.CurrentMessageNumber,
                                MessageType.ACK,
                                EventType.P03,
                                MessageStructure.ACK,
                                state.GetTime(), dftMessage.Header.Value),
                            dftMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddDetailFinancialTransactionMessage(dftMessage)
                            .ChangeOperation(ReceiveFinancialTransactionMessage)),
                ObservationMessageLoaded observationMessage =>
                    new ResponseResult(
                        new HL7OulMessage(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.OUL,
                                    EventType.R22,
                                    MessageStructure.OUL_R22, state
                                        .GetTime()),
                                observationMessage.Specimens,
                                observationMessage.Patient,
                                observationMessage.Devices, observationMessage
                                    .ContinuationPointer)
                            .GetOutput(), state),
                GeneralOrderMessageLoaded generalOrderMessage =>
                    new ResponseResult(
                        new HL7OrmMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ORM, EventType.O01,
                                MessageStructure.ORM_O01,
                                state.GetTime()), generalOrderMessage.OrmMessageModel.GeneralOrderOrders
                            .ConvertAll(x => GeneralOrderOrderMapper.Instance.Map(x)))
                        {
                            // Notes are optional. When the model has none, NteSegments stays null
                            // instead of becoming an empty list.
                            NteSegments = generalOrderMessage.OrmMessageModel.NotesAndComments?.ConvertAll(x =>
                                new HL7NteSegment(x))
                        }.GetOutput(), state),
                GeneralClinicalOrderMessageLoaded generalClinicalOrderMessage =>
                    new ResponseResult(
                        new HL7OmgMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.OMG, EventType.O19,
                                MessageStructure.OMG_O19,
                                state.GetTime()), generalClinicalOrderMessage.OmgMessageModel.GeneralClinicalOrders
                            .ConvertAll(x => Commands.Models.Mappers.Omg.GeneralClinicalOrderOrderMapper.Instance.Map(x)))
                        {
                            // Same rule as for ORM: a null notes list stays null.
                            NteSegments = generalClinicalOrderMessage.OmgMessageModel.NotesAndComments?.ConvertAll(x =>
                                new HL7NteSegment(x))
                        }.GetOutput(), state),
                LaboratoryOrderMessageLoaded laboratoryOrderMessage =>
                    new ResponseResult(
                        new HL7OmlMessage(
                            state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.OML, EventType.O21,
                                MessageStructure.OML_O21,
                                state.GetTime()), laboratoryOrderMessage.Orders,
                            laboratoryOrderMessage.NteSegments, laboratoryOrderMessage.Patient,
                            laboratoryOrderMessage.Devices).GetOutput(), state),
                LaboratoryOrderAcknowledgmentMessageLoaded laboratoryOrderAcknowledgmentMessageLoaded =>
                    new ResponseResult(new HL7OrlMessage(state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.ORL, EventType.O22,
                                MessageStructure.ORL_O22,
                                state.GetTime()),
                            laboratoryOrderAcknowledgmentMessageLoaded.MessageAcknowledgment)
                        {
                            // Errors, notes and response are copied straight from the loaded
                            // acknowledgment, with no defaults filled in.
                            Errors = laboratoryOrderAcknowledgmentMessageLoaded
                                .Errors,
                            NotesAndCommentsForHeader = laboratoryOrderAcknowledgmentMessageLoaded
                                .NotesAndCommentsForHeader,
                            Response = laboratoryOrderAcknowledgmentMessageLoaded.Response
                        }.GetOutput(),
                        state),
                DetailFinancialTransactionMessageLoaded detailFinancialTransactionMessageLoaded =>
                    new ResponseResult(new HL7DftMessage(state.HeaderOptions.GetHeader(state
                                .CurrentMessageNumber, MessageType.DFT,
                                EventType.P03, MessageStructure.DFT_P03,
                                state.GetTime()), detailFinancialTransactionMessageLoaded.EventType,
                            detailFinancialTransactionMessageLoaded.PatientIdentification,
                            detailFinancialTransactionMessageLoaded.Financials,
                            detailFinancialTransactionMessageLoaded.AdditionalDemographic,
                            detailFinancialTransactionMessageLoaded.Visit,
                            detailFinancialTransactionMessageLoaded.CommonOrders)
                        .GetOutput(),
                        state),
                HL7AdtMessage adtMessage =>
                    new ResponseResult(
                        new HL7AckMessage(
                            state.HeaderOptions.GetHeader(
                                state.CurrentMessageNumber,
                                MessageType.ACK,
                                adtMessage.Header.Value.MessageType.TriggerEvent,
                                MessageStructure.ACK,
                                state.GetTime(), adtMessage.Header.Value),
                            adtMessage.Header.Value?.MessageControlId ?? "1",
                            MessageStatus.Accepted).GetOutput(),
                        state.StartTimer(messagesChannel).AddPatient(adtMessage).ChangeOperation(ReceivePatients)
                            .IncrementMessageNumber()),
                PatientsRequested =>
                    (state.ReceiverVersion ?? state.DefaultVersion) <= new Version("2.4") ?
                    new ResponseResult(new HL7QryMessage(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.QRY,
                                    EventType.A19,
                                    MessageStructure.QRY_A19,
                                    state
                                        .GetTime()),
                                new QueryDefinition(new DTM(state
                                        .GetTime()),
                                    QueryResponseFormatCode.R,
                                    QueryPriority.I, "1",
                                    new CompositeQuantityWithUnits(),
                                    new ExtendedCompositeIdNumberAndNameForPersons()
                                    {
                                        PersonIdentifier = "APN"
                                    },
                                    new CodedWithExceptions(),
                                    new CodedWithExceptions()))
                            .GetOutput(),
                        state.SetQuery(new HL7QryMessage(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.QRY,
                                    EventType.A19,
                                    MessageStructure.QRY_A19,
                                    state
                                        .GetTime()),
                                new QueryDefinition(new DTM(state
                                        .GetTime()),
                                    QueryResponseFormatCode.R,
                                    QueryPriority.I, "1",
                                    new CompositeQuantityWithUnits(),
                                    new ExtendedCompositeIdNumberAndNameForPersons()
                                    {
                                        PersonIdentifier = "APN"
                                    },
                                    new CodedWithExceptions(),
                                    new CodedWithExceptions())))
                            .StartTimer(messagesChannel)
                            .ChangeOperation(ReceivePatients)) :
                    new ResponseResult(
                        new HL7QbpZ75Message(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.QBP,
                                    EventType.Z75,
                                    MessageStructure.QBP_Q13,
                                    state
                                        .GetTime()),
                                new QueryParameterDefinition(
                                    new CodedWithExceptions()
                                    {
                                        Identifier = "Z75", Text = "Tabular Patient List",
                                        NameOfCodingSystem = "HL7nnnn"
                                    }, "Q0001", null),
                                new ResponseControlParameter(),
                                new TableRowDefinition(new List<RowColumnDefinition>()
                                {
                                    new()
                                    {
                                        // These column definitions set the tabular patient list
                                        // layout requested from the receiver. The widths are sent
                                        // as they are given here.
                                        SegmentFieldName = "PatientList", DataType = "CX",
                                        MaxColumnWidth = 20
                                    },
                                    new()
                                    {
                                        SegmentFieldName = "PatientName", DataType = "XPN",
                                        MaxColumnWidth = 48
                                    },
                                    new()
                                    {
                                        SegmentFieldName = "MothersMaidenName", DataType = "XPN",
                                        MaxColumnWidth = 48
                                    },
                                    new()
                                    {
                                        SegmentFieldName = "DOB", DataType = "DTM",
                                        MaxColumnWidth = 48
                                    },
                                    new()
                                    {
                                        SegmentFieldName = "Sex", DataType = "IS",
                                        MaxColumnWidth = 1
                                    },
                                    new()
                                    {
                                        SegmentFieldName = "Race", DataType = "CWE",
                                        MaxColumnWidth = 80
                                    }
                                }))
                            .GetOutput(),
                        state.StartTimer(messagesChannel)
                            .ChangeOperation(ReceivePatients)),
                HL7QbpZ75Message =>
                    new ResponseResult(ProtocolOutput.Empty, state.StartTimer(messagesChannel)
                        .ChangeOperation(ReceivePatients)),
                HL7QryMessage qryMessage =>
                    new ResponseResult(ProtocolOutput.Empty, state.SetQuery(qryMessage)
                        .ChangeOperation(SendSamples)),
                ResultsLoaded unsolicitedResults =>
                    new ResponseResult(new HL7OruMessage(
                                state.HeaderOptions.GetHeader(
                                    state.CurrentMessageNumber,
                                    MessageType.ORU,
                                    EventType.R01,
                                    MessageStructure.ORU_R01,
                                    state.GetTime()),
                                unsolicitedResults.UnsolicitedObservations)
                            .GetOutput(),
                        state),
                SamplesLoaded =>
                    new ResponseResult(
                        ProtocolOutput.Empty, state.ChangeOperation(SendSamples)),
                Timeout =>
                    new ResponseResult(
                        ProtocolOutput.Empty,
                        state.ClearPatients()
                            .ClearResults()
                            .ClearObservationMessage()
                            .ClearLaboratoryOrderMessage()
                            .ClearDetailFinancialTransactionMessage()
                            .ClearGeneralOrder()
                            .ClearGeneralClinicalOrder()),
                _ =>
                    new ResponseResult(
                        ProtocolOutput.Empty,
                        state)
            };
        }

        /// <summary>
        /// Only the Q03 branch calls this, inside Task.Run, with the same state object the handler
        /// received. Nothing is returned to the caller; its only output is a SamplesLoaded message
        /// written to messagesChannel.
        /// </summary>
        private async Task LoadSamplesTask(HL7Commands commands, ChannelWriter<ProtocolMessage> messagesChannel,
            HL7State state)
        {
            // The try covers the null check, the load and the channel write, so a failure in any
            // of them ends in the log call below.
            try
            {
                // The background sample load reads CurrentQuery from the state it was given, so a
                // query that has not been stored yet produces no DSR messages at all and nothing
                // is written to the channel.
                if (state.CurrentQuery == null)
                {

                    // Returning here writes nothing, so no SamplesLoaded reaches the session for
                    // this query.
                    return;
                }

                // LoadDisplayResponse is called without the stored query as an argument. The write
                // below uses the default cancellation token, so it cannot be cancelled and waits
                // for as long as the channel makes it wait. If SamplesLoaded arrives while the
                // session is in Idle, the SamplesLoaded arm moves it to SendSamples with no
                // output.
                var displayResponseMessage = await commands.LoadDisplayResponse.Run();

                // The loaded samples go back through the channel to SendSamples, which queues and
                // sends them.
                await messagesChannel.WriteAsync(new ProtocolMessage(new SamplesLoaded(displayResponseMessage)), default);
            }
            catch (Exception e)
            {
                // This runs outside the awaited handler, so an exception here is only logged and
                // never reaches the caller.
                state.Logger.Error(e, "Unable to load samples");
            }
        }
    }
}
