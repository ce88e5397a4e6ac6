using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WelreNor.DataType;
using WelreNor.Misc;
using WelreNor.Msgs;

namespace WelreNor.Net
{
    /// <summary>
    /// 与服务器之间的TCP连接。每条消息是一帧：int长度，然后是一个Data，里面是对方名称
    /// （发送时为收信人PeerTo，接收时为发信人PeerFrom）和Msg.CreateData()的字节。
    /// 收到的消息由MsgFactory创建，交给按MsgKey注册的处理函数。
    /// </summary>
    public class Network : IDisposable
    {
        public delegate void PeerConnectionStatusChangedEventHandler(string peerName, NetStatus status);
        /// <summary>
        /// 与服务器的连接建立或断开时触发
        /// </summary>
        public event PeerConnectionStatusChangedEventHandler OnPeerConnectionStatusChanged;

        /// <summary>
        /// 服务器地址 "ip:port"，取自配置文件appSettings的ServerAddress
        /// </summary>
        public string ServerAddress = ConfigurationManager.AppSettings["ServerAddress"] ?? "127.0.0.1:9321";

        private readonly List<KeyValuePair<MsgKey, MsgHandler>> _handlers = new List<KeyValuePair<MsgKey, MsgHandler>>();
        private readonly object _sendLock = new object();
        private TcpClient _client;

        public void RegMsgHandler(MsgKey key, MsgHandler handler)
        {
            lock (_handlers)
            {
                _handlers.Add(new KeyValuePair<MsgKey, MsgHandler>(key, handler));
            }
        }

        public void UnregMsgHandler(MsgKey key, MsgHandler handler)
        {
            lock (_handlers)
            {
                _handlers.RemoveAll(kv => kv.Key.Equals(key) && kv.Value == handler);
            }
        }

        public void TcpSend(Msg msg)
        {
            try
            {
                lock (_sendLock)
                {
                    if (_client == null)
                    {
                        Connect();
                    }
                    WriteFrame(_client.GetStream(), msg.PeerTo, msg);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
            {
                Logger.Write(ex);
                Close(_client);
            }
        }

        /// <summary>
        /// 发给某个对方（其名称为服务器看到的IP:端口），由服务器转交
        /// </summary>
        public void TcpSend(IPEndPoint ipPort, Msg msg)
        {
            msg.PeerTo = ipPort.ToString();
            TcpSend(msg);
        }

        public void Dispose()
        {
            Close(_client);
        }

        public static void WriteFrame(Stream stream, string peer, Msg msg)
        {
            Data frame = new Data();
            frame.WriteString(peer);
            frame.WriteBytes(msg.CreateData().Stream);
            byte[] bs = frame.Stream;
            byte[] all = new byte[4 + bs.Length];
            BitConverter.GetBytes(bs.Length).CopyTo(all, 0);
            bs.CopyTo(all, 4);
            stream.Write(all, 0, all.Length);
        }

        /// <summary>
        /// 读一帧；名称未注册的消息返回null，连接关闭时抛出EndOfStreamException
        /// </summary>
        public static Msg ReadFrame(Stream stream, out string peer)
        {
            Data frame = new Data(ReadExactly(stream, BitConverter.ToInt32(ReadExactly(stream, 4), 0)));
            peer = frame.ReadString();
            return MsgFactory.CreateMsg(new Data(frame.ReadBytes()));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] bs = new byte[count];
            for (int n = 0, read; n < count; n += read)
            {
                read = stream.Read(bs, n, count - n);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return bs;
        }

        private void Connect()
        {
            IPEndPoint server = ServerAddress.ToIPEndPoint();
            TcpClient client = new TcpClient(server.AddressFamily);
            client.Connect(server);
            _client = client;
            Thread receiver = new Thread(Receive);
            receiver.IsBackground = true;
            receiver.Start(client);
            OnPeerConnectionStatusChanged?.Invoke(PeerNames.Server, NetStatus.Connected);
        }

        private void Receive(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                while (true)
                {
                    string peerFrom;
                    Msg msg = ReadFrame(client.GetStream(), out peerFrom);
                    if (msg == null)
                    {
                        continue;
                    }
                    msg.PeerFrom = peerFrom;
                    msg.IPPortFrom = (IPEndPoint)client.Client.RemoteEndPoint;
                    Dispatch(msg);
                }
            }
            catch (Exception ex)
            {
                if (client == _client)
                {
                    Logger.Write(ex);
                }
            }
            Close(client);
        }

        private void Dispatch(Msg msg)
        {
            MsgKey key = new MsgKey((MsgNames)msg.MsgName, msg.PeerFrom);
            List<MsgHandler> handlers = new List<MsgHandler>();
            lock (_handlers)
            {
                foreach (var kv in _handlers)
                {
                    if (kv.Key.Contains(key))
                    {
                        handlers.Add(kv.Value);
                    }
                }
            }
            foreach (MsgHandler handler in handlers)
            {
                try
                {
                    handler(msg);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                }
            }
        }

        private void Close(TcpClient client)
        {
            lock (_sendLock)
            {
                if (client == null || client != _client)
                {
                    return;
                }
                _client = null;
            }
            client.Close();
            OnPeerConnectionStatusChanged?.Invoke(PeerNames.Server, NetStatus.Disconnected);
        }
    }
}
