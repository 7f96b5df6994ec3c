using System.IO.Pipelines;
using System.Threading.Channels;
using Solrilor.Soldatia.Core.Connection;
using Solrilor.Soldatia.Core.Events;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.DeviceComponents;
using Solrilor.Soldatia.Core.Options;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Checker;
using Solrilor.Soldatia.Core.TransportManagement;

namespace Solrilor.Soldatia.Core
{
    /// <summary>
    /// Device
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Bytes flow from _receiveEndpoint through the receive pipe to _frameDecoder, then through
        /// the message channel to _messageHandler, then through the send pipe to _sendEndpoint.
        /// </summary>
        private readonly ReceiveEndpoint _receiveEndpoint;
        private readonly FrameDecoder _frameDecoder;
        private readonly MessageHandler _messageHandler;
        private readonly SendEndpoint _sendEndpoint;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ChannelWriter<ProtocolMessage> _messagesWriter;
        private readonly ILogger _logger;

        /// <summary>
        /// Transport that the device is using
        /// </summary>
        public ITransport Transport { get; }

        /// <summary>
        /// Protocol that the device is using
        /// </summary>
        public IProtocol Protocol { get; }
        
        /// <summary>
        /// Null when no checker was given, in which case every decoded frame raises DeviceFound.
        /// </summary>
        public ProtocolDataChecker? DataChecker { get; }

        /// <summary>
        /// Status of device connection
        /// </summary>
        public bool IsConnected => Transport.GetConnectionStatus();

        /// <summary>
        /// Device identification 
        /// </summary>
        public int DeviceId { get; }

        /// <summary>
        /// Options used for device using
        /// </summary>
        public DeviceOptions Options { get; }

        /// <summary>
        /// Device unique name on the transport 
        /// Per example
        /// Serial = COM1, COM2...
        /// Tcp = server address + port
        /// </summary>
        public string UniqueName => Transport.GetUniqueName();

        /// <summary>
        /// Event is triggered when device is found, depends on <see cref="ProtocolDataChecker"/> implementation
        /// </summary>
        public event EventHandler<DeviceFoundEventArgs>? DeviceFound;
        
        /// <summary>
        /// Event is triggered when a device connection on the transport are closed
        /// </summary>
        public event EventHandler<ConnectionClosedEventArgs>? ConnectionClosed;

        /// <summary>
        /// Create a new instance of Device class
        /// </summary>
        /// <param name="deviceId">Device identification, use for manage a collection of devices an verify some protocol side like a server. The <see cref="ProtocolDataChecker"/> or your protocol implementation must check this id if you want a custom device address.</param>
        /// <param name="protocol"><see cref="IProtocol"/> instance protocol that wants to use</param>
        /// <param name="transport"><see cref="ITransport"/> instance transport that wants to use</param>
        /// <param name="logger"><see cref="ILogger"/> logging use between all Soldatia components</param>
        /// <param name="protocolDataChecker">Valid message checker</param>
        /// <param name="options">Operation options for this device, you can use to control the device hello signal operation or use reconnect mechanism, see <see cref="DeviceReconnectOption"/></param>
        /// <returns>Device instance</returns>
        public Device(int deviceId, IProtocol protocol, ITransport transport, ILogger logger,
            ProtocolDataChecker? protocolDataChecker = null, DeviceOptions? options = null)
        {
            // The ThrowHelper calls never return, so the null-forgiving uses below are reached
            // only with non-null arguments.
            if (transport == null)
            {
                ThrowHelper.ThrowArgumentNullException(nameof(transport));
            }

            if (protocol == null)
            {
                ThrowHelper.ThrowArgumentNullException(nameof(protocol));
            }

            if (logger == null)
            {
                ThrowHelper.ThrowArgumentNullException(nameof(logger));
            }
            
            Transport = transport!;
            Protocol = protocol!;
            _logger = logger;
            DeviceId = deviceId;
            DataChecker = protocolDataChecker;
            
            var receivePipe = new Pipe();
            // Unbounded, so SendMessage and the frame decoder never wait for the message handler
            // to catch up.
            var messagesChannel = Channel.CreateUnbounded<ProtocolMessage>();
            var sendPipe = new Pipe();

            // Kept so SendMessage can queue outgoing messages into the same channel the decoder
            // fills.
            _messagesWriter = messagesChannel.Writer;

            _receiveEndpoint = new ReceiveEndpoint(receivePipe.Writer, transport!, _logger);

            _frameDecoder = new FrameDecoder(receivePipe.Reader, messagesChannel.Writer, Protocol!, DeviceFoundCallback,
                _logger, protocolDataChecker);

            // The handler gets the channel writer too, so a protocol can queue further messages
            // while handling one.
            _messageHandler = new MessageHandler(messagesChannel.Reader, messagesChannel.Writer, sendPipe.Writer,
                Protocol!, _logger);

            _sendEndpoint = new SendEndpoint(sendPipe.Reader, Transport!, _logger);
            _cancellationTokenSource = new CancellationTokenSource();

            // A missing options argument means no hello on ready and no reconnect.
            Options = options ?? DeviceOptions.Default;
        }

        /// <summary>
        /// Clear all events that may be connected with the transport
        /// Events like <see cref="ITransport.ConnectionClosed"/> or <see cref="ITransport.TransportReady"/>
        /// </summary>
        public void ClearTransportEvents()
        {
            // Both close handlers are removed, whichever one Start attached, so this is safe to
            // call in either reconnect mode.
            Transport.ConnectionClosed -= ConnectionClosedEvent;
            Transport.ConnectionClosed -= ConnectionClosedWithRetryEvent;
            Transport.TransportReady -= SendHello;
        }

        /// <summary>
        /// async void because it is an event handler; an exception thrown by SendMessage is not
        /// seen by the caller.
        /// </summary>
        private async void SendHello(object? sender, EventArgs e)
        {
            await SendMessage(Protocol.Hello).ConfigureAwait(false);
        }

        /// <summary>
        /// Start device operations
        /// </summary>
        public ValueTask Start()
        {
            // Subscribed before Open so a TransportReady raised during the open still sends the
            // hello.
            if (Options.HelloOnTransportReady)
            {
                Transport.TransportReady += SendHello;
            }

            // A default ValueTask is already complete, so when the transport is already connected
            // the returned task finishes at once.
            var listenTask = new ValueTask();
            var isConnected = Transport.GetConnectionStatus();

            // only open when not connected
            if (!isConnected)
            {
                listenTask = Transport.Open(_cancellationTokenSource.Token);
            }
            else if (isConnected && Options.HelloOnTransportReady)
            {
                // if device already connected and have hello request
                // we send
                SendHello(this, EventArgs.Empty);
            }

            // The four loops run in the background and are not awaited; they all stop when
            // _cancellationTokenSource is cancelled.
            Task.Run(async () =>
            {
                await _receiveEndpoint.ReceiveData(_cancellationTokenSource.Token).ConfigureAwait(false);
            });

            Task.Run(async () =>
            {
                await _frameDecoder.DecodeFrames(_cancellationTokenSource.Token).ConfigureAwait(false);
            });

            Task.Run(async () =>
            {
                await _messageHandler.ProcessMessages(_cancellationTokenSource.Token).ConfigureAwait(false);
            });

            Task.Run(async () =>
            {
                await _sendEndpoint.SendResponses(_cancellationTokenSource.Token).ConfigureAwait(false);
            });

            // Only one close handler is attached, which picks between retrying and reporting the
            // close straight away.
            if (Options.ReconnectOption.Enabled)
            {
                Transport.ConnectionClosed += ConnectionClosedWithRetryEvent;
            }
            else
            {
                Transport.ConnectionClosed += ConnectionClosedEvent;
            }

            return listenTask;
        }

        /// <summary>
        /// Stop device conversation on the transport,
        /// </summary>
        public ValueTask Stop()
        {
            // Events are removed before cancelling, so a close raised by Transport.Close below
            // does not start a reconnect or raise ConnectionClosed.
            ClearTransportEvents();
            _cancellationTokenSource.TryCancel();
            // The source is disposed here, so the same Device cannot be started again after Stop.
            _cancellationTokenSource.Dispose();
            return Transport.Close();
        }

        /// <summary>
        /// Sends a message without handling the response
        /// </summary>
        /// <param name="message">Message that need sends</param>
        public async Task SendMessage(ProtocolMessage message)
        {
            // Goes into the message channel rather than straight to the transport, so outgoing
            // messages are ordered with incoming ones.
            await _messagesWriter.WriteAsync(message).ConfigureAwait(false);
        }

        private void DeviceFoundCallback()
        {
            DeviceFound?.Invoke(this, new DeviceFoundEventArgs(this));
        }

        /// <summary>
        /// Handlers are removed first so a close raised during a retry is not handled again while
        /// the loop is still running.
        /// </summary>
        private async void ConnectionClosedWithRetryEvent(object? sender, EventArgs e)
        {
            ClearTransportEvents();
            if (Options.HelloOnTransportReady)
            {
                Transport.TransportReady += SendHello;
            }

            // Makes at most RetryCount attempts. The wait of Interval happens only after an
            // attempt that throws; an Open that returns without connecting is retried at once.
            for (int i = 0; i < Options.ReconnectOption.RetryCount; i++)
            {
                try
                {
                    _logger.Information("Retrying connection open");
                    await Transport.Open(_cancellationTokenSource.Token).ConfigureAwait(false);
                    if (Transport.GetConnectionStatus())
                    {
                        // Re-armed only on success, so a later loss starts a new round of retries.
                        Transport.ConnectionClosed += ConnectionClosedWithRetryEvent;
                        return;
                    }
                }
                catch (Exception exception)
                {
                    _logger.Verbose("Reconnecting attempt failed due to {0}", exception.Message);
                    await Task.Delay(Options.ReconnectOption.Interval).ConfigureAwait(false);
                }
            }

            Transport.TransportReady -= SendHello;
            _logger.Error("Cannot reconnect device {id}:{device} on {transport}", DeviceId, Protocol.Name,
                Transport.GetUniqueName());
            // After all attempts fail, the pipeline is cancelled and ConnectionClosed is raised,
            // the same as when reconnect is off.
            _cancellationTokenSource.TryCancel();
            ConnectionClosed?.Invoke(this, new ConnectionClosedEventArgs(this));
        }

        private void ConnectionClosedEvent(object? sender, EventArgs e)
        {
            // Detaches every transport handler before cancelling so no hello or reconnect runs
            // after the close.
            ClearTransportEvents();
            _cancellationTokenSource.TryCancel();
            ConnectionClosed?.Invoke(this, new ConnectionClosedEventArgs(this));
        }
    }
}
