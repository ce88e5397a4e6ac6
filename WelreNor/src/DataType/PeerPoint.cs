/*
 * Represents a network peer whose name encodes its addresses as four dash-separated fields: WAN
 * IP, WAN ports, LAN IP and LAN ports, with the ports in each list separated by semicolons. The
 * name is the only stored state. Ipports parses it afresh on every read, and the IP, port-string
 * and NAT properties are all derived from that parse. The list constructor builds the name in the
 * same layout that Ipports reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using WelreNor.Misc;

namespace WelreNor.DataType
{
    public static class PeerNames
    {
        public static string Server = "Server";
        public static string Unknown = "";
    }
    /// <summary>
    /// wan ip, wan port, lan ip, lan port
    /// </summary>
    public class PeerPoint
    {
        string _peerName;
        public string PeerName
        {
            get { return _peerName; }
            set { _peerName = value; }
        }

        public IPEndPointExList Ipports
        {
            get
            {
                IPEndPointExList ipports = new IPEndPointExList();
                // RemoveEmptyEntries drops empty pieces, so the four fields are taken by position
                // from the non-empty pieces; a name with fewer than four pieces makes the index
                // reads below throw.
                string[] ss = _peerName.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                IPAddress wanIP = IPAddress.Parse(ss[0]);
                int[] wanPorts = ss[1].ToIntList().ToArray();
                IPAddress lanIP = IPAddress.Parse(ss[2]);
                int[] lanPorts = ss[3].ToIntList().ToArray();
                // WAN and LAN ports are paired by position, so the two lists must have equal
                // length, otherwise null is returned instead of a partial list; e.g. WAN ports
                // 5000;5001 and LAN ports 6000;6001 give two endpoints, (wan:5000, lan:6000) and
                // (wan:5001, lan:6001).
                if (wanPorts.Length != lanPorts.Length)
                {
                    return null;
                }
                for (int i = 0; i < wanPorts.Length; i++)
                {
                    IPEndPointEx ep = new IPEndPointEx();
                    ep.WAN = new IPEndPoint(wanIP, wanPorts[i]);
                    ep.LAN = new IPEndPoint(lanIP, lanPorts[i]);
                    ipports.Add(ep);
                }
                return ipports;
            }
        }

        public string LanIP
        {
            get
            {
                // Only the first endpoint is read, because the name holds a single LAN and a
                // single WAN address shared by every endpoint; an empty list gives an empty
                // string.
                if (Ipports.Count > 0)
                {
                    return Ipports[0].LAN.Address.ToString();
                }
                return "";
            }
        }
        public string WanIP
        {
            get
            {
                if (Ipports.Count > 0)
                {
                    return Ipports[0].WAN.Address.ToString();
                }
                return "";
            }
        }
        public string LanPorts
        {
            get
            {
                string str = "";
                foreach (var item in Ipports)
                {
                    str += item.LAN.Port.ToString() + ";";
                }
                // Trims the trailing separator, e.g. ports 6000 and 6001 become "6000;6001"; with
                // no endpoints the string stays empty.
                if (str.Length > 0)
                {
                    str = str.Remove(str.Length - 1);
                }
                return str;
            }
        }
        public string WanPorts
        {
            get
            {
                string str = "";
                foreach (var item in Ipports)
                {
                    str += item.WAN.Port.ToString() + ";";
                }
                if (str.Length > 0)
                {
                    str = str.Remove(str.Length - 1);
                }
                return str;
            }
        }

        public bool IsInNat
        {
            get
            {
                // Compares the address strings, so a peer counts as behind NAT whenever its WAN
                // and LAN addresses differ.
                return (LanIP != WanIP);
            }
        }

        public PeerPoint() { }
        public PeerPoint(string peerName)
        {
            _peerName = peerName;
        }
        public PeerPoint(IPEndPointExList ipports)
        {
            string wanIP = ipports[0].WAN.Address.ToString();
            string lanIP = ipports[0].LAN.Address.ToString();
            string wanPortsStr = "";
            string lanPortsStr = "";
            foreach (var item in ipports)
            {
                wanPortsStr = wanPortsStr + item.WAN.Port.ToString() + ";";
                lanPortsStr = lanPortsStr + item.LAN.Port.ToString() + ";";
            }
            _peerName = string.Format("{0}-{1}-{2}-{3}", wanIP, wanPortsStr, lanIP, lanPortsStr);
        }

        public override string ToString()
        {
            return _peerName;
        }


    }
}
