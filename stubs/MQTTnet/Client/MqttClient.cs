// Stand-in replacement for the MQTTnet 3.1 client, written for this project from the MQTT 5 wire
// format (OASIS MQTT Version 5.0): CONNECT/CONNACK, SUBSCRIBE/SUBACK, PUBLISH at QoS 0 and 1 (with
// PUBACK), PINGREQ keep-alive and DISCONNECT, over plain TCP. Only what CommunicateModule_MQTT calls.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;

namespace MQTTnet.Client
{
    public interface IMqttClient : IDisposable
    {
        Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken);
        Task SubscribeAsync(string topicFilter);
        IMqttClient UseConnectedHandler(IMqttClientConnectedHandler handler);
        IMqttClient UseDisconnectedHandler(IMqttClientDisconnectedHandler handler);
        IMqttClient UseApplicationMessageReceivedHandler(IMqttApplicationMessageReceivedHandler handler);
    }

    public class MqttClient : IMqttClient
    {
        // Control packet types (spec 2.1.2), already shifted into the fixed header's high nibble.
        private const byte CONNECT = 0x10, CONNACK = 0x20, PUBLISH = 0x30, PUBACK = 0x40, SUBSCRIBE = 0x82,
            SUBACK = 0x90, PINGREQ = 0xC0, DISCONNECT = 0xE0;

        private IMqttClientConnectedHandler _connectedHandler;
        private IMqttClientDisconnectedHandler _disconnectedHandler;
        private IMqttApplicationMessageReceivedHandler _messageHandler;

        private MqttClientOptions _options;
        private TcpClient _tcp;
        private NetworkStream _stream;
        private Timer _keepAliveTimer;
        private readonly object _writeLock = new object();
        private int _lastPacketId;
        // SUBSCRIBE packet id -> first SUBACK reason code, completed by the reader thread.
        private readonly ConcurrentDictionary<ushort, TaskCompletionSource<byte>> _pendingSubAcks = new ConcurrentDictionary<ushort, TaskCompletionSource<byte>>();

        public IMqttClient UseConnectedHandler(IMqttClientConnectedHandler handler)
        {
            _connectedHandler = handler;
            return this;
        }

        public IMqttClient UseDisconnectedHandler(IMqttClientDisconnectedHandler handler)
        {
            _disconnectedHandler = handler;
            return this;
        }

        public IMqttClient UseApplicationMessageReceivedHandler(IMqttApplicationMessageReceivedHandler handler)
        {
            _messageHandler = handler;
            return this;
        }

        /// <summary>Opens the TCP connection and completes after a successful CONNACK; fails if the broker can't be reached, times out or refuses.</summary>
        public Task<MqttClientConnectResult> ConnectAsync(MqttClientOptions options, CancellationToken cancellationToken)
        {
            // Runs on the thread pool so a caller's .Wait() on a UI thread can't deadlock.
            return Task.Run(() => Connect(options, cancellationToken));
        }

        private MqttClientConnectResult Connect(MqttClientOptions options, CancellationToken cancellationToken)
        {
            var tcp = new TcpClient();
            try
            {
                using (cancellationToken.Register(tcp.Close))
                {
                    var connecting = tcp.ConnectAsync(options.Server, options.Port);
                    if (!((IAsyncResult)connecting).AsyncWaitHandle.WaitOne(options.CommunicationTimeout))
                    {
                        throw new TimeoutException($"MQTT broker {options.Server}:{options.Port} did not answer within {options.CommunicationTimeout}.");
                    }
                    connecting.GetAwaiter().GetResult();
                    cancellationToken.ThrowIfCancellationRequested();

                    var stream = tcp.GetStream();
                    stream.ReadTimeout = (int)options.CommunicationTimeout.TotalMilliseconds;

                    // CONNECT (spec 3.1): protocol name, level 5, flags = Clean Start, keep alive, no properties; payload = client id.
                    var body = new MemoryStream();
                    WriteString(body, "MQTT");
                    body.WriteByte((byte)options.ProtocolVersion);
                    body.WriteByte(0x02);
                    WriteUInt16(body, (ushort)options.KeepAlivePeriod.TotalSeconds);
                    body.WriteByte(0);
                    WriteString(body, options.ClientId);
                    WritePacket(stream, CONNECT, body.ToArray());

                    // CONNACK (spec 3.2): acknowledge flags, reason code, properties.
                    byte header;
                    byte[] connAck = ReadPacket(stream, out header);
                    if ((header & 0xF0) != CONNACK || connAck.Length < 2)
                    {
                        throw new IOException("MQTT broker did not answer CONNECT with CONNACK.");
                    }
                    var result = new MqttClientConnectResult { ResultCode = (MqttClientConnectResultCode)connAck[1] };
                    if (result.ResultCode != MqttClientConnectResultCode.Success)
                    {
                        throw new IOException($"MQTT broker refused the connection: {result.ResultCode}.");
                    }

                    stream.ReadTimeout = Timeout.Infinite;
                    _options = options;
                    _tcp = tcp;
                    _stream = stream;
                    new Thread(() => ReceiveLoop(stream)) { IsBackground = true, Name = "MQTT receive" }.Start();
                    _keepAliveTimer = new Timer(_ => Send(PINGREQ, new byte[0]), null, options.KeepAlivePeriod, options.KeepAlivePeriod);

                    CallHandler(() => _connectedHandler?.HandleConnectedAsync(new MqttClientConnectedEventArgs(result)));
                    return result;
                }
            }
            catch
            {
                tcp.Close();
                throw;
            }
        }

        /// <summary>Subscribes with maximum QoS 1; completes when the SUBACK arrives, fails if the broker refuses or doesn't answer.</summary>
        public Task SubscribeAsync(string topicFilter)
        {
            return Task.Run(() =>
            {
                if (_stream == null)
                {
                    throw new InvalidOperationException("MQTT client is not connected.");
                }
                ushort packetId = (ushort)(Interlocked.Increment(ref _lastPacketId) % 65535 + 1);
                var subAck = new TaskCompletionSource<byte>();
                _pendingSubAcks[packetId] = subAck;

                // SUBSCRIBE (spec 3.8): packet id, no properties; payload = topic filter + subscription options (max QoS 1).
                var body = new MemoryStream();
                WriteUInt16(body, packetId);
                body.WriteByte(0);
                WriteString(body, topicFilter);
                body.WriteByte(0x01);
                Send(SUBSCRIBE, body.ToArray());

                if (!subAck.Task.Wait(_options.CommunicationTimeout))
                {
                    _pendingSubAcks.TryRemove(packetId, out subAck);
                    throw new TimeoutException($"MQTT broker did not acknowledge the subscription to {topicFilter}.");
                }
                if (subAck.Task.Result >= 0x80)
                {
                    throw new IOException($"MQTT broker refused the subscription to {topicFilter}: reason code 0x{subAck.Task.Result:X2}.");
                }
            });
        }

        /// <summary>Sends DISCONNECT and closes the connection; the reader thread then reports the disconnect.</summary>
        public void Dispose()
        {
            _keepAliveTimer?.Dispose();
            _keepAliveTimer = null;
            if (_stream != null)
            {
                // DISCONNECT (spec 3.14) with reason code 0 (normal) may be sent with no variable header.
                Send(DISCONNECT, new byte[0]);
                _tcp.Close();
                _stream = null;
            }
        }

        private void ReceiveLoop(NetworkStream stream)
        {
            try
            {
                while (true)
                {
                    byte header;
                    byte[] body = ReadPacket(stream, out header);
                    switch (header & 0xF0)
                    {
                        case PUBLISH:
                            OnPublish(header, body);
                            break;
                        case SUBACK:
                            // SUBACK (spec 3.9): packet id, properties, one reason code per topic filter.
                            int pos = 2;
                            int propertiesLength = ReadVariableByteInteger(body, ref pos);
                            TaskCompletionSource<byte> subAck;
                            if (_pendingSubAcks.TryRemove(ReadUInt16(body, 0), out subAck))
                            {
                                subAck.TrySetResult(body[pos + propertiesLength]);
                            }
                            break;
                        case DISCONNECT:
                            return;
                    }
                }
            }
            catch (Exception)
            {
                // The connection ended: closed by Dispose, by the broker or by the network.
            }
            finally
            {
                stream.Close();
                foreach (var pending in _pendingSubAcks.Values)
                {
                    pending.TrySetException(new IOException("MQTT connection closed."));
                }
                CallHandler(() => _disconnectedHandler?.HandleDisconnectedAsync(new MqttClientDisconnectedEventArgs()));
            }
        }

        private void OnPublish(byte header, byte[] body)
        {
            // PUBLISH (spec 3.3): flags DUP/QoS/RETAIN in the header; topic, packet id (QoS > 0), properties, payload.
            int qos = (header >> 1) & 0x03;
            int pos = 0;
            int topicLength = ReadUInt16(body, pos);
            string topic = Encoding.UTF8.GetString(body, pos + 2, topicLength);
            pos += 2 + topicLength;
            ushort packetId = 0;
            if (qos > 0)
            {
                packetId = ReadUInt16(body, pos);
                pos += 2;
            }
            int propertiesLength = ReadVariableByteInteger(body, ref pos);
            pos += propertiesLength;
            byte[] payload = new byte[body.Length - pos];
            Buffer.BlockCopy(body, pos, payload, 0, payload.Length);

            var message = new MqttApplicationMessage { Topic = topic, Payload = payload };
            CallHandler(() => _messageHandler?.HandleApplicationMessageReceivedAsync(new MqttApplicationMessageReceivedEventArgs(message)));

            if (qos == 1)
            {
                // PUBACK (spec 3.4): packet id; reason code 0 (success) may be left out.
                var ack = new MemoryStream();
                WriteUInt16(ack, packetId);
                Send(PUBACK, ack.ToArray());
            }
        }

        /// <summary>Runs a handler to its end; its faults are the handler's own and don't stop the client.</summary>
        private static void CallHandler(Func<Task> handler)
        {
            try
            {
                handler()?.Wait();
            }
            catch (Exception)
            {
            }
        }

        private void Send(byte header, byte[] body)
        {
            var stream = _stream;
            if (stream == null)
            {
                return;
            }
            try
            {
                lock (_writeLock)
                {
                    WritePacket(stream, header, body);
                }
            }
            catch (Exception)
            {
                // A failed write means the connection is gone; the reader thread reports it.
            }
        }

        private static void WritePacket(Stream stream, byte header, byte[] body)
        {
            // Fixed header (spec 2.1.1): type and flags, then the remaining length as a variable byte integer (spec 1.5.5).
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(digit | 0x80) : digit);
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            stream.Write(packet.GetBuffer(), 0, (int)packet.Length);
        }

        private static byte[] ReadPacket(Stream stream, out byte header)
        {
            header = ReadByte(stream);
            int length = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte digit = ReadByte(stream);
                length |= (digit & 0x7F) << shift;
                if ((digit & 0x80) == 0)
                {
                    break;
                }
                if (shift == 21)
                {
                    throw new IOException("Malformed MQTT remaining length.");
                }
            }
            byte[] body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return body;
        }

        private static byte ReadByte(Stream stream)
        {
            int value = stream.ReadByte();
            if (value < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)value;
        }

        private static int ReadVariableByteInteger(byte[] data, ref int pos)
        {
            int value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte digit = data[pos++];
                value |= (digit & 0x7F) << shift;
                if ((digit & 0x80) == 0)
                {
                    return value;
                }
            }
        }

        private static ushort ReadUInt16(byte[] data, int pos)
        {
            return (ushort)((data[pos] << 8) | data[pos + 1]);
        }

        private static void WriteUInt16(Stream stream, ushort value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)value);
        }

        private static void WriteString(Stream stream, string value)
        {
            // UTF-8 encoded string (spec 1.5.4): two-byte length, then the bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteUInt16(stream, (ushort)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
