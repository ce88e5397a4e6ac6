using System.Collections.Generic;
using System.Net;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 经UDP发给服务器，使服务器看到客户端在NAT外的IP和端口
    /// </summary>
    public class MUdpHello : Msg
    {
        public MUdpHello(string to)
            : base((int)MsgNames.UdpHello, to)
        {
        }

        public MUdpHello(Data data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 服务器回复：NAT设备映射出的IP和端口
    /// </summary>
    public class MUdpReceivedFeedback : Msg
    {
        public IPEndPoint IPPort;

        public MUdpReceivedFeedback(IPEndPoint ipPort, string to)
            : base((int)MsgNames.UdpReceivedFeedback, to)
        {
            IPPort = ipPort;
        }

        public MUdpReceivedFeedback(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref IPPort, io);
            return data;
        }
    }

    /// <summary>
    /// 请求与这些对方建立P2P连接
    /// </summary>
    public class MBuildP2PGroupCS : Msg
    {
        public List<IPEndPoint> PeersToConnect;

        public MBuildP2PGroupCS(List<IPEndPoint> peersToConnect, string to)
            : base((int)MsgNames.Network_BuildP2PGroupCS, to)
        {
            PeersToConnect = peersToConnect;
        }

        public MBuildP2PGroupCS(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref PeersToConnect, io);
            return data;
        }
    }

    /// <summary>
    /// PeersToConnect中已连上服务器的对方
    /// </summary>
    public class MBuildP2PGroupSC : Msg
    {
        public List<IPEndPoint> PeersConnected;

        public MBuildP2PGroupSC(List<IPEndPoint> peersConnected, string to)
            : base((int)MsgNames.Network_BuildP2PGroupSC, to)
        {
            PeersConnected = peersConnected;
        }

        public MBuildP2PGroupSC(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref PeersConnected, io);
            return data;
        }
    }

    /// <summary>
    /// 报告本机的外网、内网IP和端口
    /// </summary>
    public class MReportPeerIPPort : Msg
    {
        public IPEndPointExList IPPorts;

        public MReportPeerIPPort(IPEndPointExList ipPorts, string to)
            : base((int)MsgNames.Network_ReportPeerIPPort, to)
        {
            IPPorts = ipPorts;
        }

        public MReportPeerIPPort(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref IPPorts, io);
            return data;
        }
    }

    /// <summary>
    /// 对Network_ReportPeerIPPort的回复
    /// </summary>
    public class MReportPeerIPPortFeedback : Msg
    {
        public MReportPeerIPPortFeedback(string to)
            : base((int)MsgNames.Network_ReportPeerIPPortFeedback, to)
        {
        }

        public MReportPeerIPPortFeedback(Data data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 询问内网地址
    /// </summary>
    public class MGetLanIp : Msg
    {
        public MGetLanIp(string to)
            : base((int)MsgNames.Network_GetLanIp, to)
        {
        }

        public MGetLanIp(Data data)
            : base(data)
        {
        }
    }

    /// <summary>
    /// 内网地址
    /// </summary>
    public class MGetLanIpResult : Msg
    {
        public IPEndPoint LanIPPort;

        public MGetLanIpResult(IPEndPoint lanIpPort, string to)
            : base((int)MsgNames.Network_GetLanIpResult, to)
        {
            LanIPPort = lanIpPort;
        }

        public MGetLanIpResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref LanIPPort, io);
            return data;
        }
    }

    /// <summary>
    /// NAT打洞：向Target发送
    /// </summary>
    public class MUdpDigHole : Msg
    {
        public IPEndPoint Target;

        public MUdpDigHole(IPEndPoint target, string to)
            : base((int)MsgNames.Network_DigHole, to)
        {
            Target = target;
        }

        public MUdpDigHole(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Target, io);
            return data;
        }
    }

    /// <summary>
    /// NAT打洞的回复
    /// </summary>
    public class MUdpDigHoleFeedback : Msg
    {
        public MUdpDigHoleFeedback(string to)
            : base((int)MsgNames.Network_DigHoleFeedback, to)
        {
        }

        public MUdpDigHoleFeedback(Data data)
            : base(data)
        {
        }
    }
}
