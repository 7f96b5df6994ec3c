/*
 * Implements a single-shot five-second timeout that writes a Timeout message into the protocol
 * channel when it elapses. Start arms it, or restarts the countdown if it is already running; the
 * first elapse writes the message, then detaches the handler and stops the timer, so it fires once
 * per arming. Stop disarms it early. One lock guards the timer, the handler and the channel.
 */
using System.Threading.Channels;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

namespace Solrilor.Soldatia.Protocol.HL7.StateManagement
{
    internal class HL7Timer
    {
        /// <summary>
        /// Interval is in milliseconds; AutoReset keeps its default of true, so HandleTimeout must
        /// stop the timer itself.
        /// </summary>
        private readonly System.Timers.Timer _timer = new(5000);
        private readonly object _timerLock = new();
        private ChannelWriter<ProtocolMessage>? _messagesChannel;
        private System.Timers.ElapsedEventHandler? _handler;

        public void Start(ChannelWriter<ProtocolMessage> messagesChannel)
        {
            lock (_timerLock)
            {
                // A running timer keeps its original channel and handler; a different channel
                // passed here is ignored.
                if (_timer.Enabled)
                {
                    _timer.Stop();
                    _timer.Start();
                }
                else
                {
                    this._messagesChannel = messagesChannel;
                    _handler = async (_, _) => await HandleTimeout();
                    _timer.Elapsed += _handler;
                    _timer.Start();
                }
            }
        }

        /// <summary>
        /// The channel is read under the lock but written outside it, since WriteAsync may wait.
        /// The handler is detached only if it is still the one that was current before the write;
        /// if Stop and Start attached a new handler meanwhile, the new one stays.
        /// </summary>
        private async Task HandleTimeout()
        {
            System.Timers.ElapsedEventHandler? handler;
            ChannelWriter<ProtocolMessage>? channel;
            lock (_timerLock)
            {
                handler = _handler;
                channel = _messagesChannel;
            }
            await channel!.WriteAsync(new ProtocolMessage(new Timeout()));
            lock (_timerLock)
            {
                if (ReferenceEquals(_handler, handler))
                {
                    _timer.Elapsed -= _handler;
                    _timer.Stop();
                }
            }
        }

        public void Stop()
        {
            lock (_timerLock)
            {
                // A timer that already fired has removed its own handler and is disabled, so
                // nothing is done.
                if (_timer.Enabled)
                {
                    _timer.Stop();
                    _timer.Elapsed -= _handler;
                }
            }
        }
    }
}
