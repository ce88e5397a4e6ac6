/*
 * Defines the network message base type, which stamps each new instance with an ID from a shared
 * static counter and moves its fields into or out of a Data object through one DataIO method,
 * where the IOMode chooses the direction. Subclasses override DataIO by calling the base first and
 * then handling their own fields, so reading and writing always follow the same field order.
 * MsgPart carries one slice of a larger message, tied to it by the original ID, index and count.
 * MsgSeq adds a second counter-based ID whose storage each subclass supplies. MsgKey matches
 * message name and sender with wildcards.
 */
using System;
using System.Net;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    public class Msg : IDataIO
    {
        /// <summary>
        /// Byte length of the base header; MsgPart.HeaderLength builds on it.
        /// </summary>
        public static int HeaderLength { get { return 16; } }

        /// <summary>
        /// Shared by every Msg and subclass instance: each constructor takes the current value and
        /// then advances it. From long.MaxValue it wraps to long.MinValue, so IDs repeat only after
        /// 2^64 messages.
        /// </summary>
        static long s_IDGen = long.MinValue;
        /// <summary>
        /// This initial value is replaced in the constructor by the next value from s_IDGen.
        /// </summary>
        public long MsgID = long.MinValue;

        public int MsgName;
        public string PeerFrom;
        public string PeerTo;

        /// <summary>
        /// DataIO does not read or write these endpoints, nor PeerFrom and PeerTo, so none of them
        /// travel inside the serialized data.
        /// </summary>
        public IPEndPoint IPPortFrom;
        public IPEndPoint IPPortTo;

        //empty is success, otherwise failure
        public string Error;
        /// <summary>
        /// True when Error is null or empty, matching the convention stated above.
        /// </summary>
        public bool Success { get { return string.IsNullOrEmpty(Error); } }

        protected Msg()
        {
            MsgName = (int)MsgNames.Unknown;
            // Take the current counter value first, then advance it; the wrap check avoids
            // overflow at the top of the range.
            MsgID = s_IDGen;
            if (s_IDGen == Int64.MaxValue)
                s_IDGen = Int64.MinValue;
            else
                s_IDGen++;

        }

        public Msg(int msgName)
            : this()
        {
            MsgName = msgName;
        }

        public Msg(int msgName, string to)
            : this()
        {
            MsgName = msgName;
            PeerTo = to;
        }

        public Msg(int msgName, string to, string error)
            : this(msgName, to)
        {
            Error = error;
        }

        /// <summary>
        /// 由收到的数据创建消息：MsgFactory通过各消息类的(Data)构造函数调用到这里
        /// </summary>
        protected Msg(Data data)
            : this()
        {
            // this() has already consumed a fresh ID from the counter; the read then overwrites
            // MsgID with the sender's ID, so the counter also advances for received messages.
            DataIO(data, IOMode.ReadFromData);
        }

        #region IDataIO Members

        /// <summary>
        /// The field order MsgName, MsgID, Error is the wire layout. Because one method serves both
        /// directions, a read consumes exactly what a write produced.
        /// </summary>
        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref MsgName, io);
            data.IO(ref MsgID, io);
            data.IO(ref Error, io);
            return data;
        }
        #endregion

        public Data CreateData()
        {
            Data data = new Data();
            // Serializes the whole message, including any subclass fields, into a new Data.
            return DataIO(data, IOMode.WriteIntoData);
        }

        public bool IsNetControlMsg()
        {
            return (MsgName == (int)MsgNames.Public_Connect || MsgName == (int)MsgNames.Public_Disconnect);
        }
        public bool IsValidMsg()
        {
            // A message counts as valid only when it has a known name and a non-empty recipient.
            bool isvalid = MsgName != (int)MsgNames.Unknown
                           && !string.IsNullOrEmpty(PeerTo);
            return isvalid;
        }

        public override string ToString()
        {
            string msgid = "消息ID:" + MsgID.ToString();
            string msgname = " " + MsgName.ToString();


            string from = " From:" + (IPPortFrom == null ? "" : IPPortFrom.ToString());
            string to = " To:" + (IPPortTo == null ? "" : IPPortTo.ToString());
            // Measures the size by serializing the entire message again, so each ToString call
            // pays for a full CreateData.
            string msglength = " (" + CreateData().Stream.Length.ToString() + "bytes)";

            return msgid + msgname + from + to + msglength;
        }
    }

    public class MsgPart : Msg
    {
        /// <summary>
        /// 16 base bytes plus 16 plus 4 gives 36 bytes.
        /// </summary>
        public static int HeaderLength { get { return Msg.HeaderLength + 16 + 4; } }
        public long OriginalMsgID; // ⚙︎ 原始消息ID
        public int PartCount;
        public int PartIndex;
        public byte[] PartData;


        public MsgPart(long originalMsgID, int partCount, int partIndex, byte[] partData, string sendTo)
            : base((int)MsgNames.PartMsg, sendTo)
        {
            OriginalMsgID = originalMsgID;
            PartIndex = partIndex;
            PartCount = partCount;
            PartData = partData;
        }

        public MsgPart(Data data)
            : base(data)
        {
        }

        #region IDataIO Members

        /// <summary>
        /// PartIndex is handled before PartCount, which is the reverse of the constructor's
        /// parameter order. Any other reader of this layout must follow the order used here.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref OriginalMsgID, io);
            data.IO(ref PartIndex, io);
            data.IO(ref PartCount, io);
            data.IO(ref PartData, io);
            return data;
        }

        #endregion
        public override string ToString()
        {
            return MsgName.ToString() + " " + PartIndex.ToString() + " Of " + PartCount.ToString();
        }
    }
    public abstract class MsgSeq : Msg
    {
        public long NetworkPackageID;
        /// <summary>
        /// Abstract, so each subclass decides where its counter lives and can keep a sequence
        /// separate from other subclasses.
        /// </summary>
        public abstract long s_NetworkPakcageIDGen { get; set; }
        public MsgSeq(int msgName, string to, string error)
            : base(msgName, to, error)
        {
            // The package ID is fixed when the message is built; a received message gets its value
            // from DataIO instead.
            NetworkPackageID = GenAudioPackageID();
        }


        #region IDataIO Members

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref NetworkPackageID, io);
            return data;
        }
        /// <summary>
        /// Returns the current counter value and then advances it, wrapping from long.MaxValue to
        /// long.MinValue like s_IDGen.
        /// </summary>
        public long GenAudioPackageID()
        {
            long id = s_NetworkPakcageIDGen;
            if (s_NetworkPakcageIDGen == long.MaxValue)
                s_NetworkPakcageIDGen = long.MinValue;
            else
                s_NetworkPakcageIDGen++;
            return id;
        }
        #endregion
    }
    public class IpPort
    {
        static public IPAddress LocalIP
        {
            get
            {
                // Runs a DNS lookup for "localhost" on every access and returns the first address,
                // or null if none resolve.
                IPAddress[] ips = Dns.GetHostAddresses("localhost");
                if (ips.Length > 0)
                    return (ips[0]);
                return null;
            }
        }

        public IpPort()
        {

        }
    }

    public class MsgKey
    {
        public MsgNames Name;
        public string From;

        public MsgKey(MsgNames name)
        {
            Name = name;
            From = PeerNames.Unknown;
        }

        public MsgKey(MsgNames name, string from)
        {
            Name = name;
            From = from;
        }

        /// <summary>
        /// Wildcard match: this key covers k when the names are equal or this name is AnyMsg, and
        /// when this sender is null, Unknown or equal to k's. For example, (AnyMsg, Unknown) covers
        /// every key.
        /// </summary>
        public bool Contains(MsgKey k)
        {
            if (Name == k.Name || Name == MsgNames.AnyMsg)
                if (From == null || From.Equals(PeerNames.Unknown) || From.Equals(k.From))
                    return true;
            return false;
        }

        public override bool Equals(object obj)
        {
            // Unlike Contains, this requires an exact match of both Name and From, with no
            // wildcards.
            MsgKey k = obj as MsgKey;
            if (k != null && k.Name == this.Name && k.From == this.From)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
