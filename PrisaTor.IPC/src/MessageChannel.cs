using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using PrisaTor.IPC.Messages;

namespace PrisaTor.IPC
{
    /// <summary>
    /// Messages over one TCP connection, each a length-prefixed DataContract (binary XML) record.
    /// Received is raised on the channel's reader thread; Closed once, when the connection ends.
    /// </summary>
    public class MessageChannel : IDisposable
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly DataContractSerializer _serializer;
        private readonly object _writeLock = new object();
        /// <summary>
        /// 0 while open, 1 once closed; switched only once, through Interlocked.
        /// </summary>
        private int _closed;

        public MessageChannel(TcpClient client, IEnumerable<Type> knownTypes)
        {
            _client = client;
            _stream = client.GetStream();
            // Types carried inside a Message that it does not declare itself must be in
            // knownTypes, or writing and reading fail.
            _serializer = new DataContractSerializer(typeof(Message), knownTypes);
        }

        public event Action<MessageChannel, Message> Received;
        public event Action<MessageChannel> Closed;

        public bool IsOpen => _closed == 0;

        public void Start()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "IPC reader" }.Start();
        }

        public void Send(Message message)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                // The writer is disposed before ToArray so the body is complete.
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(ms))
                    _serializer.WriteObject(writer, message);
                body = ms.ToArray();
            }
            try
            {
                // The lock keeps one message's length prefix and body together when several
                // threads send.
                lock (_writeLock)
                {
                    // The prefix is in the machine's byte order, as BitConverter reads it back on
                    // the other end; a 300-byte body gives 2C 01 00 00 on a little-endian machine.
                    _stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
                    _stream.Write(body, 0, body.Length);
                }
            }
            catch (Exception) when (!IsOpen || !_client.Connected)
            {
                Dispose();
                throw new IOException("The connection is closed.");
            }
        }

        private void ReadLoop()
        {
            try
            {
                byte[] length = new byte[4];
                while (ReadExactly(length))
                {
                    // A negative length throws, which ends the loop and closes the channel.
                    byte[] body = new byte[BitConverter.ToInt32(length, 0)];
                    if (!ReadExactly(body))
                        break;
                    // Received handlers run on this reader thread; one that throws ends the loop
                    // and closes the channel.
                    using (var reader = XmlDictionaryReader.CreateBinaryReader(body, XmlDictionaryReaderQuotas.Max))
                        Received?.Invoke(this, (Message)_serializer.ReadObject(reader));
                }
            }
            catch (Exception) { }
            Dispose();
        }

        private bool ReadExactly(byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = _stream.Read(buffer, offset, buffer.Length - offset);
                // Zero means the peer closed; a partial frame is treated the same way.
                if (read <= 0)
                    return false;
                offset += read;
            }
            return true;
        }

        public void Dispose()
        {
            // Closed fires exactly once, whether the reader, Send or an outside caller closes
            // first.
            if (Interlocked.Exchange(ref _closed, 1) != 0)
                return;
            _client.Close();
            Closed?.Invoke(this);
        }
    }
}
