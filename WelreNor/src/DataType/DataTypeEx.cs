/*
 * Pairs a private (LAN) endpoint with its public (WAN) endpoint for one peer, and collects several
 * such pairs in a list. Each pair round-trips as text in the form "lan;wan", and the list parses a
 * flat ';'-separated sequence two tokens at a time. NAT checks work on WAN addresses: a single
 * pair counts as behind NAT when its two endpoints differ, and two pairs or two lists share a NAT
 * when a WAN address matches, whatever the ports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Net;

using WelreNor.Misc;


namespace WelreNor.DataType
{
    public class IPEndPointEx
    {
        IPEndPoint _LAN;
        IPEndPoint _WAN;

        public IPEndPoint LAN
        {
            get
            {
                return _LAN;
            }
            set
            {
                _LAN = value;
            }
        }
        public IPEndPoint WAN
        {
            get
            {
                return _WAN;
            }
            set
            {
                _WAN = value;
            }
        }
        public bool IsInNat
        {
            get
            {
                // With either endpoint null the result is false rather than an exception;
                // otherwise any difference in address or port counts as NAT.
                return (LAN != null && WAN != null) ? !LAN.Equals(WAN) : false;
            }
        }

        public IPEndPointEx()
        {
        }
        public IPEndPointEx(IPEndPoint lan, IPEndPoint wan)
        {
            _LAN = lan;
            _WAN = wan;
        }

        public override string ToString()
        {
            return string.Format("{0};{1}", _LAN, _WAN);
        }
        public bool FromString(string s)
        {
            string[] q = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Empty tokens are dropped, so ";;a;b" still yields two parts; any other count returns
            // false and leaves LAN and WAN unchanged.
            if (q.Length == 2)
            {
                this.LAN = WelreNor.Misc.ConvertEx.ToIPEndPoint(q[0]);
                this.WAN = WelreNor.Misc.ConvertEx.ToIPEndPoint(q[1]);
                return true;
            }
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            // An instance with a null endpoint is never equal to anything, not even to itself
            // passed as obj.
            if (WAN == null || LAN == null)
                return false;
            if (!(obj is IPEndPointEx))
                return false;

            IPEndPointEx x = obj as IPEndPointEx;
            return WAN.Equals(x.WAN) && LAN.Equals(x.LAN);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public bool AreInSameNat(IPEndPointEx obj)
        {
            if (obj == null || obj.WAN == null || WAN == null)
                return false;
            // Only the WAN address is compared, so two peers behind one public IP with different
            // ports match; LAN values play no part.
            return WAN.Address.Equals(obj.WAN.Address);
        }
    }

    public class IPEndPointExList : List<IPEndPointEx>
    {
        public string LanIP
        {
            get
            {
                // Reads only the first element and takes it as the address for the whole list; an
                // empty list gives "".
                if (this.Count > 0)
                {
                    return this[0].LAN.Address.ToString();
                }
                return "";
            }
        }
        public string WanIP
        {
            get
            {
                if (this.Count > 0)
                {
                    return this[0].WAN.Address.ToString();
                }
                return "";
            }
        }
        public string LanPorts
        {
            get
            {
                string s = "";
                foreach (var id in this)
                {
                    s += id.LAN.Port.ToString() + ";";
                }
                // Drops the trailing separator, so ports 5000 and 5001 give "5000;5001"; an empty
                // list stays "".
                if (s.Length > 0)
                    s = s.Remove(s.Length - 1);
                return s;
            }
        }
        public string WanPorts
        {
            get
            {
                string s = "";
                foreach (var id in this)
                {
                    s += id.WAN.Port.ToString() + ";";
                }
                if (s.Length > 0)
                    s = s.Remove(s.Length - 1);
                return s;
            }
        }

        public IPEndPointExList() : base()
        {
        }
        public IPEndPointExList(IEnumerable<IPEndPointEx> src) : base(src)
        {
        }
        public IPEndPointExList(string src) : base()
        {
            FromString(src);
        }

        public override string ToString()
        {
            object[] arr = this.ToArray();
            return WelreNor.Misc.ConvertEx.ToString(arr);
        }
        public bool FromString(string s)
        {
            string[] q = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Tokens must come in LAN/WAN pairs, so an odd count returns false before anything is
            // added. Parsed entries are appended to what the list already holds, without clearing
            // it first.
            if (q.Length / 2 * 2 == q.Length)
            {
                // For "a;b;c;d", i takes 0 then 2 and builds two entries, (a,b) and (c,d).
                for (int i = 0; i < q.Length - 1; i = i + 2)
                {
                    IPEndPointEx v = new IPEndPointEx();
                    v.LAN = WelreNor.Misc.ConvertEx.ToIPEndPoint(q[i]);
                    v.WAN = WelreNor.Misc.ConvertEx.ToIPEndPoint(q[i + 1]);
                    this.Add(v);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Tries every pairing of entries from the two lists and stops at the first shared WAN
        /// address; an empty list on either side yields false.
        /// </summary>
        public bool AreInSameNat(IPEndPointExList obj)
        {
            if (obj == null)
                return false;

            foreach (var lx in this)
            {
                foreach (var rx in obj)
                {
                    if (lx.AreInSameNat(rx))
                        return true;
                }
            }
            return false;
        }
    }
}
