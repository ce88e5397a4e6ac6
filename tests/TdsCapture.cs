// A loopback stand-in for SQL Server, for tests only: it speaks just enough TDS for SqlClient to log in
// (PRELOGIN with no encryption, LOGIN7 answered by LOGINACK + DONE), then records the text of each SQL batch
// it is sent and answers it with a DONE counting one row. One connection; use "Pooling=false".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    class TdsCapture : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Batches = new List<string>();
        public string Server { get { return "127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public TdsCapture()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var s = client.GetStream();
                    var r = new BinaryReader(s);
                    byte type;
                    byte[] msg;
                    while ((msg = Read(r, out type)) != null)
                    {
                        if (type == 0x12) // PRELOGIN: VERSION 15.0, ENCRYPTION = not supported
                            Send(s, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 2 });
                        else if (type == 0x10) // LOGIN7: LOGINACK (TDS 7.4, no program name), DONE
                            Send(s, new byte[] { 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 15, 0, 0, 0 }, Done(0, 0));
                        else if (type == 0x01) // SQL batch: the ALL_HEADERS block (TDS 7.2+) starts with its length
                        {
                            int skip = BitConverter.ToInt32(msg, 0);
                            lock (Batches) Batches.Add(Encoding.Unicode.GetString(msg, skip, msg.Length - skip));
                            Send(s, Done(0x10, 1));
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
        }

        static byte[] Done(int status, long rows)
        {
            var d = new byte[13];
            d[0] = 0xFD;
            d[1] = (byte)status;
            BitConverter.GetBytes(rows).CopyTo(d, 5);
            return d;
        }

        // one message: packets (8-byte header, big-endian length) up to the one flagged end-of-message
        static byte[] Read(BinaryReader r, out byte type)
        {
            var msg = new MemoryStream();
            byte[] h;
            do
            {
                h = r.ReadBytes(8);
                if (h.Length < 8) { type = 0; return null; }
                var body = r.ReadBytes((h[2] << 8 | h[3]) - 8);
                msg.Write(body, 0, body.Length);
            } while ((h[1] & 1) == 0);
            type = h[0];
            return msg.ToArray();
        }

        static void Send(Stream s, params byte[][] parts)
        {
            var body = new List<byte>();
            foreach (var p in parts) body.AddRange(p);
            int len = body.Count + 8;
            body.InsertRange(0, new byte[] { 4, 1, (byte)(len >> 8), (byte)len, 0, 0, 1, 0 });
            s.Write(body.ToArray(), 0, len);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
