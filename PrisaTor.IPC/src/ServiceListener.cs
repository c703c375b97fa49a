using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PrisaTor.IPC.Messages;

namespace PrisaTor.IPC
{
    /// <summary>
    /// The service side: accepts clients on a loopback port, answers each request through the
    /// dispatcher and sends callbacks to every connected client.
    /// </summary>
    public class ServiceListener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly Type[] _knownTypes;
        private readonly Func<string, object[], object> _dispatch;
        private readonly List<MessageChannel> _channels = new List<MessageChannel>();

        public ServiceListener(int port, IEnumerable<Type> knownTypes, Func<string, object[], object> dispatch)
        {
            // Bound to loopback only, so only processes on this machine can connect.
            _listener = new TcpListener(IPAddress.Loopback, port);
            _knownTypes = knownTypes.ToArray();
            _dispatch = dispatch;
        }

        public void Start()
        {
            _listener.Start();
            // A background thread, so the blocking accept loop never keeps the process alive.
            new Thread(AcceptLoop) { IsBackground = true, Name = "IPC listener" }.Start();
        }

        private void AcceptLoop()
        {
            // AcceptTcpClient throws once Dispose stops the listener, and that exception ends this
            // loop.
            try
            {
                while (true)
                {
                    var channel = new MessageChannel(_listener.AcceptTcpClient(), _knownTypes);
                    // Each request runs on the thread pool, so a slow dispatch does not hold up
                    // the channel's further messages. Replies may therefore go out in a different
                    // order from their requests and are matched by Id.
                    channel.Received += (c, m) => ThreadPool.QueueUserWorkItem(_ => Answer(c, m));
                    channel.Closed += c => { lock (_channels) _channels.Remove(c); };
                    // The channel is added before Start so that a Closed raised at once finds it
                    // to remove; otherwise it could stay in the list for good.
                    lock (_channels) _channels.Add(channel);
                    channel.Start();
                }
            }
            catch (Exception) { }
        }

        private void Answer(MessageChannel channel, Message request)
        {
            var reply = new Message { Kind = MessageKind.Reply, Id = request.Id, Operation = request.Operation };
            try
            {
                // A request without arguments is dispatched with an empty array, never null.
                reply.Result = _dispatch(request.Operation, request.Arguments ?? new object[0]);
            }
            catch (Exception ex)
            {
                // If the dispatcher wraps an exception, the client gets the inner message.
                reply.Error = (ex.InnerException ?? ex).Message;
            }
            // A failed send is dropped, because nothing waits on the reply here.
            try { channel.Send(reply); } catch (Exception) { }
        }

        public void Broadcast(string operation, params object[] arguments)
        {
            MessageChannel[] channels;
            // The snapshot lets sends run outside the lock while channels remove themselves on
            // close.
            lock (_channels) channels = _channels.ToArray();
            foreach (var channel in channels)
            {
                try { channel.Send(new Message { Kind = MessageKind.Callback, Operation = operation, Arguments = arguments }); }
                catch (Exception) { }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            MessageChannel[] channels;
            // This iterates a copy, because closing channels change _channels.
            lock (_channels) channels = _channels.ToArray();
            foreach (var channel in channels)
                channel.Dispose();
        }
    }
}
