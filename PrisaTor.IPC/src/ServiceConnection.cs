using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using PrisaTor.IPC.Messages;

namespace PrisaTor.IPC
{
    /// <summary>
    /// The client side: calls the service on a loopback port and waits for the reply. Callbacks
    /// and the Opened/Closed/Faulted events are raised on the thread pool.
    /// </summary>
    public class ServiceConnection : IDisposable
    {
        private readonly int _port;
        private readonly Type[] _knownTypes;
        /// <summary>
        /// Calls waiting for their reply, by request id.
        /// </summary>
        private readonly ConcurrentDictionary<long, TaskCompletionSource<Message>> _pending = new ConcurrentDictionary<long, TaskCompletionSource<Message>>();
        private MessageChannel _channel;
        private long _nextId;

        public ServiceConnection(int port, IEnumerable<Type> knownTypes)
        {
            _port = port;
            _knownTypes = knownTypes.ToArray();
        }

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event EventHandler Faulted;
        public event Action<string, object[]> Callback;

        public TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(2);

        public bool IsConnected => _channel != null && _channel.IsOpen;

        public void Connect()
        {
            try
            {
                var client = new TcpClient();
                // Only the loopback address is ever used.
                client.Connect(IPAddress.Loopback, _port);
                var channel = new MessageChannel(client, _knownTypes);
                // Handlers are attached and _channel set before Start, so no message is missed and
                // IsConnected is already true when Opened is raised.
                channel.Received += OnReceived;
                channel.Closed += OnClosed;
                _channel = channel;
                channel.Start();
                Raise(Opened);
            }
            catch (Exception)
            {
                // A failed connect throws nothing; it is reported only through Faulted.
                Raise(Faulted);
            }
        }

        public object Call(string operation, params object[] arguments)
        {
            var channel = _channel;
            if (channel == null || !channel.IsOpen)
                throw new IOException("Not connected to the service.");
            // Ids start at 1 and are unique for this connection.
            long id = Interlocked.Increment(ref _nextId);
            // Completing from the reader thread then does not run continuations inline on it.
            var reply = new TaskCompletionSource<Message>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Registered before sending, so even an immediate reply finds its entry.
            _pending[id] = reply;
            try
            {
                channel.Send(new Message { Kind = MessageKind.Request, Id = id, Operation = operation, Arguments = arguments });
                // Blocks the caller up to Timeout, two minutes by default.
                if (!reply.Task.Wait(Timeout))
                    throw new TimeoutException($"The service did not answer {operation}.");
            }
            finally
            {
                // The entry is always removed, so a reply arriving after a timeout is dropped.
                _pending.TryRemove(id, out _);
            }
            // null is set by OnClosed when the connection ends before the reply.
            if (reply.Task.Result == null)
                throw new IOException("The connection to the service was lost.");
            // An error text from the service becomes an InvalidOperationException.
            if (reply.Task.Result.Error != null)
                throw new InvalidOperationException(reply.Task.Result.Error);
            return reply.Task.Result.Result;
        }

        private void OnReceived(MessageChannel channel, Message message)
        {
            if (message.Kind == MessageKind.Reply)
            {
                if (_pending.TryGetValue(message.Id, out var reply))
                    reply.TrySetResult(message);
            }
            else if (message.Kind == MessageKind.Callback)
            {
                // Callbacks run on the pool, so a handler may Call the service; on the reader
                // thread it would wait for a reply that same thread has to read.
                ThreadPool.QueueUserWorkItem(_ => Callback?.Invoke(message.Operation, message.Arguments ?? new object[0]));
            }
        }

        private void OnClosed(MessageChannel channel)
        {
            // Pending calls fail at once instead of waiting for their timeout.
            foreach (var reply in _pending.Values)
                reply.TrySetResult(null);
            Raise(Closed);
        }

        private void Raise(EventHandler handler)
        {
            ThreadPool.QueueUserWorkItem(_ => handler?.Invoke(this, EventArgs.Empty));
        }

        public void Dispose()
        {
            // Closing the channel raises Closed, which fails every pending call.
            _channel?.Dispose();
        }
    }
}
