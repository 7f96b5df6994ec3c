/*
 * Implements the LIS2-A2 protocol as an IProtocol by decoding frames one at a time and feeding
 * single control bytes or parsed data records into Lis2A2Response, which returns the next state,
 * an action and a command to send. Data records pile up in _records until the byte 0x04 arrives,
 * and the resulting action may turn them into device info and observations for the commands
 * object. Bytes waiting to go out sit in _sendEnumerator, which each action replaces with the
 * records of a new Lis2Response. Actions that need server data start an asynchronous load, and its
 * continuation, TaskReady, runs the state machine again and posts a Lis2DataReadyToSend message
 * that HandleMessage later emits as a command.
 */
using System;
using System.Collections.Generic;
using System.Threading.Channels;
using System.Threading.Tasks;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;
using Models = Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;
using Solrilor.Soldatia.Protocol.LIS2_A2.Messages;
using Solrilor.Soldatia.Protocol.LIS2_A2.Records;
using Solrilor.Soldatia.Protocol.LIS2_A2.StateMachine;
namespace Solrilor.Soldatia.Protocol.LIS2_A2
{
    public class Lis2A2 : IProtocol
    {
        /// <summary>
        /// Handed to every Lis2A2Response as the current state and changed only through SetState.
        /// </summary>
        private Lis2A2CommunicationState _state = Lis2A2CommunicationState.Idle;
        /// <summary>
        /// Records parsed from data frames since the last clear, kept in arrival order;
        /// GetDeviceInfo and GetNewObservations read them, and each action handled in
        /// FinalizeResponse clears them.
        /// </summary>
        private readonly List<Lis2Record> _records = new();
        /// <summary>
        /// Outgoing frames handed to each Lis2A2Response; a new reply replaces the enumerator
        /// rather than adding to it.
        /// </summary>
        private IEnumerator<byte[]> _sendEnumerator;
        private readonly Lis2A2Commands _commands;
        private readonly ILogger _logger;
        private readonly Lis2A2Options _options;
        /// <summary>
        /// Set by TerminateConversation and never reset here; once set, device info and results are
        /// no longer saved, but the flag still reaches every response.
        /// </summary>
        private bool _conversationTerminated;
        /// <summary>
        /// The reference is readonly, but the object is updated in place by GetData when a
        /// DeviceConfiguration loads; its flags decide whether each list is loaded or replaced by
        /// an empty update.
        /// </summary>
        private readonly Lis2A2ConfigState _configState = Lis2A2ConfigState.Default;

        public byte[] FrameStartMarker { get; } = new byte[]
        {
            0x02
        };

        public byte[] FrameEndMarker { get; } = new byte[]
        {
            0x0D,
            0x0A
        };

        /// <summary>
        /// Decode recognises 0x05, 0x06 and 0x15 through IsCommand and checks 0x04 on its own.
        /// </summary>
        public byte[] CommandBytes { get; } = new byte[]
        {
            0x06,
            0x15,
            0x04,
            0x05
        };

        public CustomFrameValidation? CustomFrameValidation => null;

        public string Name => "LIS2A2";

        public ProtocolMessage Hello { get; } = new(ReadOnlyMemory<byte>.Empty);

        /// <summary>
        /// Initializes a new instance of the <see cref="Lis2A2"/> class.
        /// </summary>
        /// <param name="commands">The Lis2A2 commands.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="options">LIS-2 protocol options.</param>
        public Lis2A2(Lis2A2Commands commands, ILogger logger, Lis2A2Options? options = null)
        {
            // Only logger is checked; commands is stored as given and first used in
            // FinalizeResponse through LoadDateTime.
            if (logger == null)
            {
                ThrowHelper.ThrowArgumentNullException(nameof(logger));
            }

            _logger = logger;
            // Starts empty so the first Lis2A2Response gets an enumerator with nothing to send
            // instead of null.
            _sendEnumerator = EmptyEnumerator;
            _commands = commands;
            _options = options ?? Lis2A2Options.Default;
        }

        /// <summary>
        /// Builds a new enumerator over an empty array on each access, so separate uses never share
        /// one.
        /// </summary>
        private IEnumerator<byte[]> EmptyEnumerator => ((IEnumerable<byte[]>)Array.Empty<byte[]>()).GetEnumerator();

        /// <summary>
        /// Runs synchronously and wraps the result in a completed task; raw bytes win over a
        /// carried message, so a Lis2DataReadyToSend is only emitted when the message has no raw
        /// input.
        /// </summary>
        public Task<ProtocolOutput> HandleMessage(ProtocolMessage message,
            ChannelWriter<ProtocolMessage> messagesWriter)
        {
            if (message.RawInput.Length > 0)
            {
                var data = message.RawInput.Span;
                return Task.FromResult(Decode(in data, messagesWriter));
            }

            if (message.Message is Lis2DataReadyToSend dataReadyToSend)
            {
                // The payload prepared earlier by TaskReady is sent as it is, with no state
                // change.
                return Task.FromResult(new ProtocolOutput(new ProtocolCommand(dataReadyToSend.Data)));
            }

            return Task.FromResult(ProtocolOutput.Empty);
        }

        public void TerminateConversation()
        {
            _logger.Debug("Terminating conversation for {0}", Name);
            _conversationTerminated = true;
        }

        private ProtocolOutput Decode(in ReadOnlySpan<byte> data, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            // An empty frame leaves state, records and enumerator untouched.
            if (data.IsEmpty)
            {
                return ProtocolOutput.Empty;
            }

            // Only the first byte is inspected, so any bytes after a control byte in the same
            // frame are ignored.
            if (IsCommand(data[0]))
            {
                var message = new Lis2Message(data[0]);
                var response = new Lis2A2Response(_state,
                    message.Type,
                    _sendEnumerator,
                    _options,
                    _conversationTerminated);
                return FinalizeResponse(response, messagesWriter);
            }

            // The received type here comes from a Lis2Message built over the collected records,
            // not from the byte itself.
            if (data[0] == 0x04)
            {
                var message = new Lis2Message(_records);
                var response = new Lis2A2Response(_state,
                    message.Type,
                    _sendEnumerator,
                    _options,
                    _conversationTerminated);
                return FinalizeResponse(response, messagesWriter);
            }

            // Any other first byte means a data record; it is parsed and stored, and the state
            // machine is told only that part of a message arrived.
            var record = Lis2Record.Create(in data);
            _records.Add(record);
            var response2 = new Lis2A2Response(_state,
                Lis2ReceivedType.PartOfMessage,
                _sendEnumerator,
                _options,
                _conversationTerminated);
            return FinalizeResponse(response2, messagesWriter);
        }

        private bool IsCommand(byte data)
        {
            if (data is 0x05 or 0x06 or 0x15)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The next state is applied before the action runs, so continuations started here see the
        /// new state; the date is loaded once per call, and an action matching no case leaves the
        /// records in place.
        /// </summary>
        private ProtocolOutput FinalizeResponse(Lis2A2Response response, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            _logger.Debug("Action: {Action}, Next state: {NextState}", response.Action, response.NextState);
            SetState(response.NextState);
            var currentDate = _commands.LoadDateTime();
            switch (response.Action)
            {
                case Lis2A2Actions.RequestObservations:
                    // The collected records are discarded without building observations.
                    _sendEnumerator = new Lis2Response(Lis2ResponseTypes.Requesting_Observation, currentDate).Records
                        .GetEnumerator();
                    _records.Clear();
                    break;
                case Lis2A2Actions.RequestEvents:
                    // Device info is saved before the results, and both saves are skipped once the
                    // conversation is terminated, although the records are still cleared.
                    if (!_conversationTerminated)
                    {
                        _commands.SaveDeviceInfo.Run(GetDeviceInfo());
                    }

                    // Observations are built even when terminated, but are then not saved.
                    var observations = GetNewObservations();
                    _sendEnumerator =
                        new Lis2Response(Lis2ResponseTypes.Requesting_Events, currentDate).Records.GetEnumerator();
                    if (!_conversationTerminated)
                    {
                        _commands.SaveResults.Run(observations);
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetTimeDirective:
                    _sendEnumerator =
                        new Lis2Response(Lis2ResponseTypes.SetTime_Directive, currentDate).Records.GetEnumerator();
                    // With EventRequest on, an empty event collection is saved, and the collected
                    // records are cleared without saving device info or results.
                    if (_options.EventRequest)
                    {
                        _commands.SaveEvents.Run(DeviceEventCollection.Empty);
                    }
                    else
                    {
                        if (!_conversationTerminated)
                        {
                            _commands.SaveDeviceInfo.Run(GetDeviceInfo());
                        }

                        observations = GetNewObservations();
                        if (!_conversationTerminated)
                        {
                            _commands.SaveResults.Run(observations);
                        }
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetDeviceConfig:
                    // The load is not awaited: this call returns the response's command at once,
                    // the records are cleared before the load finishes, and the loaded data is
                    // sent later from TaskReady.
                    _commands.LoadDeviceConfiguration.Run()
                        .ContinueWith(result => TaskReady(result, messagesWriter));
                    _records.Clear();
                    break;
                case Lis2A2Actions.SetCommentList:
                    if (_configState.CommentsEnabled)
                    {
                        _commands.LoadCommentList.Run()
                            .ContinueWith(result => TaskReady(result, messagesWriter));
                    }
                    else
                    {
                        // A disabled list goes through the same TaskReady path with a null list,
                        // so the state machine still advances as if a list had arrived.
                        Task.FromResult(new UpdateComments(null, false)).ContinueWith(result =>
                            TaskReady(result, messagesWriter));
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetOperatorList:
                    if (_configState.OperatorsEnabled)
                    {
                        _commands.LoadOperatorList.Run().ContinueWith(result => TaskReady(result, messagesWriter));
                    }
                    else
                    {
                        Task.FromResult(new UpdateOperators(null, false)).ContinueWith(result =>
                            TaskReady(result, messagesWriter));
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetPatientsList:
                    if (_configState.PatientsEnabled)
                    {
                        _commands.LoadPatientList.Run().ContinueWith(result => TaskReady(result, messagesWriter));
                    }
                    else
                    {
                        Task.FromResult(new UpdatePatients(null, false)).ContinueWith(result =>
                            TaskReady(result, messagesWriter));
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetQCReagentList:
                    if (_configState.QCReagentsEnabled)
                    {
                        _commands.LoadQcReagentList.Run().ContinueWith(result => TaskReady(result, messagesWriter));
                    }
                    else
                    {
                        Task.FromResult(new UpdateQCReagents(null, false)).ContinueWith(result =>
                            TaskReady(result, messagesWriter));
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetReagentList:
                    if (_configState.ReagentsEnabled)
                    {
                        _commands.LoadReagentList.Run().ContinueWith(result => TaskReady(result, messagesWriter));
                    }
                    else
                    {
                        Task.FromResult(new UpdateReagents(null, false)).ContinueWith(result =>
                            TaskReady(result, messagesWriter));
                    }

                    _records.Clear();
                    break;
                case Lis2A2Actions.SetDirectiveEnd:
                    // Prepares the frames that close the conversation.
                    _sendEnumerator = new Lis2Response(Lis2ResponseTypes.End_Conversation, currentDate).Records
                        .GetEnumerator();
                    _records.Clear();
                    break;
            }

            return new ProtocolOutput(response.ProtocolCommand);
        }

        private void SetState(Lis2A2CommunicationState nextState)
        {
            // Logs and assigns only on a real change, so repeated states produce no log line.
            if (_state != nextState)
            {
                _logger.Debug($"LIS2A2 state transition {_state} -> {nextState}");
                _state = nextState;
            }
        }

        /// <summary>
        /// The last header in the collected records wins; if there is no header, the result is
        /// null.
        /// </summary>
        private Models.DeviceStartInfo? GetDeviceInfo()
        {
            Models.DeviceStartInfo? deviceInfo = null;
            foreach (var record in _records)
            {
                if (record is Lis2Header header)
                {
                    deviceInfo = new Models.DeviceStartInfo(header.SerialNumber, header.DeviceId);
                }
            }

            return deviceInfo;
        }

        /// <summary>
        /// Builds the new observations result.
        /// </summary>
        private Models.ObservationCollection GetNewObservations()
        {
            // Walks the records in order while carrying context: a patient record sets the ids,
            // and each order record sets QC mode (ActionCode "Q"), lot, level and priority and
            // resets the current observations to null.
            var isQCTest = false;
            string? qcLevelValue = null;
            string? qcLotNumber = null;
            string? pid = null;
            string? laboratoryId = null;
            string? priority = null;
            var newQCObservations = new List<Models.QCObservation>();
            var newObservations = new List<Models.Observation>();
            Models.Observation? newObservation = null;
            Models.QCObservation? newQCObservation = null;
            var currentDate = _commands.LoadDateTime();
            foreach (var record in _records)
            {
                switch (record)
                {
                    case Lis2Patient patient:
                        (pid, laboratoryId) = (patient.PID, patient.LaboratoryPID);
                        break;
                    case Lis2Order order:
                        (isQCTest, qcLotNumber, qcLevelValue, priority, newQCObservation, newObservation) = (
                            order.ActionCode == "Q", order.QCReagentNumber, order.LevelCode, order.Priority, null, null);
                        break;
                    // A final ("F") result under a non-QC order becomes an observation, and
                    // results with any other status are skipped. For the sequence order, GLU, HCT,
                    // the HCT value is stored as HematocritValue on the GLU observation; an HCT
                    // that comes first becomes its own observation.
                    case Lis2Result { Status: "F", } result when !isQCTest:
                    {
                        // The result's date is read as a local time in the zone of the loaded
                        // clock; NodaTime's lenient mapping resolves skipped or repeated local
                        // times instead of throwing.
                        var zonedDateTime =
                            NodaTime.LocalDateTime.FromDateTime(result.Date.DateTime)
                                .InZoneLeniently(currentDate.Zone);
                        if (result.TestCode == "HCT" && newObservation != null)
                        {
                            newObservation.HematocritValue = result.Value;
                            break;
                        }

                        newObservation = new Models.Observation(zonedDateTime,
                            result.CuvetteNumber,
                            pid,
                            laboratoryId,
                            result.OperatorId,
                            result.Value,
                            result.Unit,
                            result.Flag,
                            priority);
                        newObservations.Add(newObservation);
                        break;
                    }
                    // Reached only under a QC order; the QC observation takes its lot and level
                    // from that order and uses no patient id.
                    case Lis2Result { Status: "F", } result:
                    {
                        var zonedDateTime =
                            NodaTime.LocalDateTime.FromDateTime(result.Date.DateTime).InZoneLeniently(currentDate.Zone);
                        newQCObservation = new Models.QCObservation(zonedDateTime,
                            qcLotNumber,
                            result.OperatorId,
                            result.Value,
                            result.Unit,
                            qcLevelValue,
                            result.Flag,
                            laboratoryId);
                        newQCObservations.Add(newQCObservation);
                        break;
                    }
                    // A comment goes to the QC observation if one exists since the last order,
                    // otherwise to the regular one; a comment before any result is dropped, and a
                    // later comment overwrites an earlier one.
                    case Lis2Comment comment:
                        if (newQCObservation != null)
                        {
                            newQCObservation.Comment = comment.Text;
                        }
                        else if (newObservation != null)
                        {
                            newObservation.Comment = comment.Text;
                        }

                        break;
                }
            }

            return new Models.ObservationCollection(newObservations, newQCObservations);
        }

        /// <summary>
        /// Runs as a continuation of the load. On success it installs the loaded frames, advances
        /// the state machine with the matching ready type, and posts the command bytes to the
        /// channel; otherwise it logs the error and returns to Idle without posting anything.
        /// </summary>
        private void TaskReady<T>(Task<T> loadTask, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            if (loadTask.IsCompletedSuccessfully)
            {
                var currentDate = _commands.LoadDateTime();
                (string type, IEnumerator<byte[]> enumerator, Lis2ReceivedType receivedType) =
                    GetData(loadTask.Result, currentDate);
                _sendEnumerator = enumerator;
                var response = new Lis2A2Response(_state,
                    receivedType,
                    _sendEnumerator,
                    _options,
                    _conversationTerminated);
                // Going through FinalizeResponse again can trigger the next action, so one load
                // can start the next.
                var output = FinalizeResponse(response, messagesWriter);
                _logger.Verbose("{@type} ready to send {@result}", type, loadTask.Result);
                // The write is not awaited; the message comes back through HandleMessage, which
                // returns its data as a command.
                messagesWriter.WriteAsync(new ProtocolMessage(new Lis2DataReadyToSend(output.Command.DataToSend)));
            }
            else
            {
                _logger.Error(loadTask.Exception!, "Error getting data from server");
                SetState(Lis2A2CommunicationState.Idle);
            }
        }

        /// <summary>
        /// Dispatches on the static type T, not on the runtime type of data; a T matching none of
        /// the checks gives an empty enumerator and EOT.
        /// </summary>
        private (string type, IEnumerator<byte[]> Enumerator, Lis2ReceivedType ReceivedType) GetData<T>(T data,
            NodaTime.ZonedDateTime currentDate)
        {
            var typeName = typeof(T).Name;

            if (IsType<T>(typeof(Models.UpdateOperators)))
            {
                var enumerator = new Lis2Response(data as Models.UpdateOperators, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.OperatorListReady);
            }

            if (IsType<T>(typeof(Models.UpdateComments)))
            {
                var enumerator = new Lis2Response(data as Models.UpdateComments, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.CommentListReady);
            }

            if (IsType<T>(typeof(Models.UpdatePatients)))
            {
                var enumerator = new Lis2Response(data as Models.UpdatePatients, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.PatientListReady);
            }

            if (IsType<T>(typeof(Models.UpdateQCReagents)))
            {
                var enumerator = new Lis2Response(data as Models.UpdateQCReagents, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.QCReagentReady);
            }

            if (IsType<T>(typeof(Models.UpdateReagents)))
            {
                var enumerator = new Lis2Response(data as Models.UpdateReagents, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.ReagentReady);
            }

            if (IsType<T>(typeof(Models.DeviceConfiguration)))
            {
                var config = (data as Models.DeviceConfiguration)!;
                // The config flags are updated before the frames are built, so later list actions
                // follow the new settings.
                _configState.Update(config);
                var enumerator = new Lis2Response(config, currentDate).Records.GetEnumerator();
                return (typeName, enumerator, Lis2ReceivedType.DeviceConfigReady);
            }

            return (typeName, EmptyEnumerator, Lis2ReceivedType.EOT);
        }

        private bool IsType<T>(Type refType)
        {
            // Exact type equality, so a derived type would not match its base model.
            return typeof(T) == refType;
        }
    }
}
