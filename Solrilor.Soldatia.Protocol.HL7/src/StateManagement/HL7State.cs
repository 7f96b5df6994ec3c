/*
 * Holds the conversation state of one HL7 link: the current operation, the outgoing message
 * number, the last query, the received payloads waiting to be saved, the queues of outgoing DSR
 * and ORU messages, the receiver's version and a timeout timer. Each mutator takes one lock,
 * changes one slot and returns the same instance, so operations can chain calls and pass the
 * instance back in a ResponseResult. Add and Clear pairs keep at most one pending item per kind,
 * and a second Add overwrites the first. Times come from the injected clock converted to the
 * configured zone.
 */
using System.Collections.Immutable;
using System.Threading.Channels;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dsr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Operations;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.HL7.StateManagement
{
    internal class HL7State
    {
        private readonly IClock _clock;
        /// <summary>
        /// Serialises every mutator, including queue swaps and timer calls, so state changes from
        /// the message loop and other threads do not interleave.
        /// </summary>
        private readonly object _changeLock = new();
        private readonly DateTimeZone _timeZone;
        private ImmutableQueue<HL7OruMessage> _resultsToSend;
        /// <summary>
        /// Immutable, so each enqueue or dequeue replaces the reference under the lock; filled by
        /// AddSamplesToSend and drained first in, first out by GetNextSampleToSend.
        /// </summary>
        private ImmutableQueue<HL7DsrMessage> _samplesToSend;
        /// <summary>
        /// Owned by this state; started and stopped only through StartTimer and StopTimer.
        /// </summary>
        private readonly HL7Timer _timer;

        public HL7State(string sendingApplication, string sendingFacility, IClock clock, DateTimeZone timeZone, ILogger logger)
        {
            CurrentOperation = HL7Operation.Idle;
            HeaderOptions = new HeaderOptions(sendingApplication, sendingFacility);
            _samplesToSend = ImmutableQueue<HL7DsrMessage>.Empty;
            _resultsToSend = ImmutableQueue<HL7OruMessage>.Empty;
            _timer = new HL7Timer();
            Logger = logger;
            _clock = clock;
            _timeZone = timeZone;
        }

        /// <summary>
        /// Starts at 1 and changes only through IncrementMessageNumber; it becomes the message
        /// control id of outgoing headers.
        /// </summary>
        public int CurrentMessageNumber { get; private set; } = 1;

        public ILogger Logger { get; }

        public HeaderOptions HeaderOptions { get; }

        public HL7Operation CurrentOperation { get; private set; }

        public HL7QryMessage? CurrentQuery { get; private set; }

        public UnsolicitedObservation? ResultsToSave { get; private set; }

        public PatientResponse? PatientsToSave { get; private set; }

        public TabularPatientList? TabularPatientListToSave { get; private set; }

        public UpdatePatient? PatientToUpdate { get; private set; }

        public RegisterPatient? PatientToRegister { get; private set; }

        public TransferPatient? PatientToTransfer { get; private set; }

        public DischargePatient? PatientToDischarge { get; private set; }

        public ObservationMessage? ObservationMessageToSave { get; private set; }

        public LaboratoryOrderMessage? LaboratoryOrderMessageToSave { get; private set; }

        public DetailFinancialTransaction? DetailFinancialTransactionToSave { get; private set; }

        /// <summary>
        /// Settable from outside as well as through AddGeneralOrder and ClearGeneralOrder.
        /// </summary>
        public GeneralOrder? GeneralOrder { get; set; }

        public GeneralClinicalOrder? GeneralClinicalOrder { get; set; }

        /// <summary>
        /// Stays null until SetVersionIfNone sees a header that carries a version id; after that it
        /// is never replaced.
        /// </summary>
        public Version? ReceiverVersion { get; private set; }

        /// <summary>
        /// Same version that HeaderOptions writes into every outgoing header.
        /// </summary>
        public readonly Version DefaultVersion = new("2.9");

        public HL7State ChangeOperation(HL7Operation nextOperation)
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 operation change {CurrentOperation} -> {NextOperation}", this.CurrentOperation, nextOperation);
                this.CurrentOperation = nextOperation;
                return this;
            }
        }

        public HL7State SetQuery(HL7QryMessage qry)
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 query set");
                this.CurrentQuery = qry;
                return this;
            }
        }

        /// <summary>
        /// Keeps only the UnsolicitedObservation part of the ORU message, replacing any earlier one
        /// until ClearResults.
        /// </summary>
        public HL7State AddResults(HL7OruMessage results)
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Added result");
                this.ResultsToSave = results.UnsolicitedObservation;
                return this;
            }
        }

        public HL7State ClearResults()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Results cleared");
                this.ResultsToSave = null;
                return this;
            }
        }

        public HL7State AddObservationMessage(HL7OulMessage message)
        {
            lock (_changeLock)
            {
                // The payload is extracted while the lock is held, so a slow conversion delays
                // other state changes.
                var results = message.GetDeviceResults();
                Logger.Verbose("HL7 Added observation");
                this.ObservationMessageToSave = results;
                return this;
            }
        }

        public HL7State ClearObservationMessage()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Observation Message cleared");
                this.ObservationMessageToSave = null;
                return this;
            }
        }

        public HL7State AddLaboratoryOrderMessage(HL7OmlMessage message)
        {
            lock (_changeLock)
            {
                var results = message.GetDeviceResults();
                Logger.Verbose("HL7 Added Laboratory order", results);
                this.LaboratoryOrderMessageToSave = results;
                return this;
            }
        }

        public HL7State ClearLaboratoryOrderMessage()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Laboratory Order Message cleared");
                this.LaboratoryOrderMessageToSave = null;
                return this;
            }
        }

        public HL7State AddGeneralOrder(HL7OrmMessage message)
        {
            lock (_changeLock)
            {
                this.GeneralOrder = message.GetGeneralOrder();
                Logger.Verbose("HL7 Added General Order");
                return this;
            }
        }

        public HL7State AddGeneralClinicalOrder(HL7OmgMessage message)
        {
            lock (_changeLock)
            {
                this.GeneralClinicalOrder = message.GetGeneralClinicalOrder();
                Logger.Verbose("HL7 Added OMG - General Clinical Order");
                return this;
            }
        }

        public HL7State AddDetailFinancialTransactionMessage(HL7DftMessage message)
        {
            lock (_changeLock)
            {
                var results = message.GetDeviceResults();
                Logger.Verbose("HL7 Added Detail financial transaction", results);
                this.DetailFinancialTransactionToSave = results;
                return this;
            }
        }

        public HL7State ClearDetailFinancialTransactionMessage()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Detail Financial Transaction Message cleared");
                this.DetailFinancialTransactionToSave = null;
                return this;
            }
        }

        /// <summary>
        /// Fills PatientsToSave, while the RTB overload below fills TabularPatientListToSave;
        /// ClearPatients empties both.
        /// </summary>
        public HL7State AddPatients(HL7AdrMessage patients)
        {
            lock (_changeLock)
            {
                Logger.Information("HL7 Added patients");
                this.PatientsToSave = patients.PatientResponse;
                return this;
            }
        }

        public HL7State AddPatients(HL7RtbZ76Message patients)
        {
            lock (_changeLock)
            {
                Logger.Information("HL7 Added patients");
                this.TabularPatientListToSave = patients.TabularPatientList;
                return this;
            }
        }

        /// <summary>
        /// A null message is ignored. Only one slot is filled, chosen in the order transfer,
        /// discharge, register, update: an ADT object carrying both a register and an update
        /// payload stores only the register one. The other slots keep their earlier values.
        /// </summary>
        public HL7State AddPatient(HL7AdtMessage? patient)
        {
            lock (_changeLock)
            {
                if (patient == null) return this;

                Logger.Information("HL7 Added patient");
                if (patient.TransferPatient != null)
                {
                    this.PatientToTransfer = patient.TransferPatient;
                }
                else if (patient.DischargePatient != null)
                {
                    this.PatientToDischarge = patient.DischargePatient;
                }
                else if (patient.RegisterPatient != null)
                {
                    this.PatientToRegister = patient.RegisterPatient;
                }
                else if (patient.UpdatePatient != null)
                {
                    this.PatientToUpdate = patient.UpdatePatient;
                }
                return this;
            }
        }

        public HL7State ClearGeneralOrder()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 GeneralOrder cleared");
                this.GeneralOrder = null;
                return this;
            }
        }

        public HL7State ClearGeneralClinicalOrder()
        {
            lock (_changeLock)
            {
                this.GeneralClinicalOrder = null;
                Logger.Verbose("HL7 GeneralClinicalOrder cleared");
                return this;
            }
        }

        /// <summary>
        /// Clears every patient slot at once, whichever Add method filled it.
        /// </summary>
        public HL7State ClearPatients()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Patients cleared");
                this.PatientsToSave = null;
                this.PatientToRegister = null;
                this.PatientToUpdate = null;
                this.PatientToTransfer = null;
                this.PatientToDischarge = null;
                this.TabularPatientListToSave = null;
                return this;
            }
        }

        public HL7State AddSamplesToSend(DisplayResponseMessage samples)
        {
            // Without a stored query nothing is queued, because each DSR message is built around
            // the current query; this check runs before the lock is taken.
            if (this.CurrentQuery == null) return this;

            lock (_changeLock)
            {
                // The header takes the current message number and time at queuing time, not at
                // send time, and the number is not advanced here.
                _samplesToSend = _samplesToSend
                    .Enqueue(new HL7DsrMessage(
                        HeaderOptions.GetHeader(this.CurrentMessageNumber, MessageType.DSR, EventType.Q03, MessageStructure.DSR_Q03, GetTime()),
                        this.CurrentQuery,
                        1,
                        samples.DisplayDatas));

                Logger.Verbose("HL7 loaded samples {Samples}", samples);
                return this;
            }
        }

        /// <summary>
        /// Returns samples in the order they were queued; when the queue is empty the out value is
        /// null and the state is unchanged.
        /// </summary>
        public HL7State GetNextSampleToSend(out HL7DsrMessage? sample)
        {
            lock (_changeLock)
            {
                if (_samplesToSend.IsEmpty)
                {
                    Logger.Verbose("HL7 No more samples to send");
                    sample = null;
                    return this;
                }

                _samplesToSend = _samplesToSend.Dequeue(out sample);

                Logger.Verbose("HL7 got sample to send {@Sample}", sample);

                return this;
            }
        }

        /// <summary>
        /// Same pattern as GetNextSampleToSend, for ORU results.
        /// </summary>
        public HL7State GetNextResultToSend(out HL7OruMessage? result)
        {
            lock (_changeLock)
            {
                if (_resultsToSend.IsEmpty)
                {
                    Logger.Verbose("HL7 No more results to send");
                    result = null;
                    return this;
                }

                _resultsToSend = _resultsToSend.Dequeue(out result);

                Logger.Verbose("HL7 got result to send {@Sample}", result);

                return this;
            }
        }

        public HL7State StopTimer()
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Timer stopped");
                _timer.Stop();
                return this;
            }
        }

        /// <summary>
        /// Calling this while the timer runs restarts the countdown instead of adding a second
        /// timeout.
        /// </summary>
        public HL7State StartTimer(ChannelWriter<ProtocolMessage> messagesChannel)
        {
            lock (_changeLock)
            {
                Logger.Verbose("HL7 Timer started");
                _timer.Start(messagesChannel);
                return this;
            }
        }

        public HL7State IncrementMessageNumber()
        {
            lock (_changeLock)
            {
                this.CurrentMessageNumber++;
                return this;
            }
        }

        public HL7State SetVersionIfNone(HL7MshSegment header)
        {
            // The first header with a version wins; a header without one leaves the slot null so a
            // later header can still set it.
            if (this.ReceiverVersion != null || header.VersionId.Value?.VersionId == null)
                return this;

            lock (_changeLock)
            {
                // Version parsing needs major.minor form: "2.5" gives 2.5, while a bare "2"
                // throws.
                this.ReceiverVersion = new Version(header.VersionId.Value.VersionId);
                return this;
            }
        }

        /// <summary>
        /// For example, an instant of 12:00 UTC with a zone one hour ahead gives a local time of
        /// 13:00, with no zone or offset attached.
        /// </summary>
        public LocalDateTime GetTime() => _clock.GetCurrentInstant().InZone(_timeZone).LocalDateTime;
    }
}
