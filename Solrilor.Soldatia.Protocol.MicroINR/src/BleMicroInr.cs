/*
 * Turns one buffered BLE read from a MicroINR meter into saved records. FrameCheck holds bytes
 * until at least 43 have arrived. HandleMessage then passes the raw input to FinalizeResponses,
 * where GetFullMessage cuts the last 43 bytes into the three characteristic parsers. The meter id
 * is saved once per instance. Then, based on the first part's error state and the second part's
 * sample type, a QC result, a patient result or an error goes through the injected commands.
 */
using System;
using System.Buffers;
using System.Threading.Channels;
using System.Threading.Tasks;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.MicroINR.Commands;
using Solrilor.Soldatia.Protocol.MicroINR.Commands.Models;
using Solrilor.Soldatia.Protocol.MicroINR.Ble.CharacteristicsResponse;

namespace Solrilor.Soldatia.Protocol.MicroINR.Ble
{
    public class BleMicroInr: IProtocol
    {
        private const int FIRST_FRAME_LENGTH = 12;
        private const int SECOND_FRAME_LENGTH = 15;
        private const int THIRD_FRAME_LENGTH = 16;
        
        /// <summary>
        /// Totals 43 bytes (12 + 15 + 16); both FrameCheck and the slicing in GetFullMessage use
        /// it.
        /// </summary>
        private const int FULL_FRAME_LENGTH = 
            FIRST_FRAME_LENGTH + SECOND_FRAME_LENGTH + THIRD_FRAME_LENGTH;

        /// <summary>
        /// Set only after SaveDeviceInfo completes, so if that save throws, the next message tries
        /// again.
        /// </summary>
        private bool _deviceInfoSent;
        private readonly MicroInrCommands _commands;

        /// <summary>
        /// Each read builds a new delegate over FrameCheck.
        /// </summary>
        public CustomFrameValidation CustomFrameValidation => new(FrameCheck);

        public string Name => "MicroINR BLE";

        public ProtocolMessage Hello => null;

        public byte[] FrameStartMarker { get; } = Array.Empty<byte>();

        public byte[] FrameEndMarker { get; } = Array.Empty<byte>();

        public byte[] CommandBytes { get; } = Array.Empty<byte>();

        public BleMicroInr(MicroInrCommands commands)
        {
            _commands = commands;
        }

        public async Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
        {
            if (message == null)
            {
                return ProtocolOutput.Empty;
            }

            // The caller gets an empty output once saving completes, and a failure while saving
            // reaches it through the returned task.
            await FinalizeResponses(message.RawInput);
            return ProtocolOutput.Empty;
        }

        /// <summary>
        /// Each message saves at most one result or error. An error-free QC or patient test saves a
        /// result, and an error is saved only when SaveError is set. Any other case saves nothing
        /// beyond the one-time device info.
        /// </summary>
        private async Task FinalizeResponses(ReadOnlyMemory<byte> data)
        {
            var fullMessageResponse = GetFullMessage(data);

            var firstResponse = fullMessageResponse.FirstCharacteristic;
            var secondResponse = fullMessageResponse.SecondCharacteristic;
            var thirdResponse = fullMessageResponse.ThirdCharacteristic;
            
            if (!_deviceInfoSent)
            {
                // The meter id comes from the second characteristic of the first message that gets
                // this far.
                await _commands.SaveDeviceInfo.Run(new MicroInrDeviceInfo(secondResponse.Mid));
                _deviceInfoSent = true;
            }

            // Without a zone loader the test time is read as UTC; it is always placed leniently in
            // the zone.
            var zone = _commands.LoadCurrentZone?.Invoke() ?? NodaTime.DateTimeZone.Utc;
            
            if (!firstResponse.HasError && secondResponse.SampleType == Commands.InternalConstants.SampleType.QcTest)
            {
                var qCResult = new MicroInrQCResult(
                    firstResponse.InrValue,
                    firstResponse.DateTime.InZoneLeniently(zone), 
                    thirdResponse.Pid,
                    string.Empty
                );
                
                await _commands.SaveQCResult.Run(qCResult);
            }
            else if (!firstResponse.HasError && secondResponse.SampleType == Commands.InternalConstants.SampleType.PatientTest)
            {
                var patientResult = new MicroInrPatientResult(
                    firstResponse.InrValue,
                    0,
                    firstResponse.DateTime.InZoneLeniently(zone),
                    thirdResponse.Pid,
                    string.Empty
                );
                
                await _commands.SavePatientResult.Run(patientResult);
            }
            else if (firstResponse.HasError && _commands.SaveError != null)
            {
                var error = new MicroInrError(firstResponse.ErrorCode, firstResponse.DateTime.InZoneLeniently(zone));
                await _commands.SaveError.Run(error);
            }
        }

        /// <summary>
        /// Takes the last 43 bytes of the input, so extra leading bytes are ignored: with 50 bytes
        /// the parts start at 7, 19 and 34. Input shorter than 43 bytes makes Slice throw an
        /// ArgumentOutOfRangeException.
        /// </summary>
        private FullMessageResponse GetFullMessage(in ReadOnlyMemory<byte> data)
        {
            var firstStart = data.Length - FULL_FRAME_LENGTH;
            
            var firstCharacteristic = data.Slice(firstStart, FIRST_FRAME_LENGTH);
            var secondCharacteristic = data.Slice(firstStart + FIRST_FRAME_LENGTH, SECOND_FRAME_LENGTH);
            var thirdCharacteristic = data.Slice(firstStart + FIRST_FRAME_LENGTH + SECOND_FRAME_LENGTH, THIRD_FRAME_LENGTH);

            return new FullMessageResponse(
                new FirstCharacteristicResponse(firstCharacteristic),
                new SecondCharacteristicResponse(secondCharacteristic),
                new ThirdCharacteristicResponse(thirdCharacteristic));
        }

        private CustomFrameValidationResult FrameCheck(ReadOnlySequence<byte> data, out Range range)
        {
            // The range always spans the whole buffered sequence, so a frame takes every byte
            // received so far, not just 43.
            range = ..(int)data.Length;

            if (data.Length < FULL_FRAME_LENGTH)
            {
                return CustomFrameValidationResult.NeedMore;
            }
            
            return CustomFrameValidationResult.Frame;
        }
    }
}
