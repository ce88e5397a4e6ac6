/*
 * Turns the network layer's peer status changes into an application event carrying the matching
 * User object. The subscription is made in the constructor.
 */
using WelreNor.Msgs;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.ERP.User;
using WelreNor.DataMgr;
using WelreNor.Net;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 与网络相关的类
    /// </summary>
    public class E_Network
    {
        public E_Network()
        {
            Apps.Network.OnPeerConnectionStatusChanged += OnNetPeerConnectionStatusChanged;
        }

        /// <summary>
        /// 收到P2P对象的连接失效报文后触发
        /// </summary>
        /// <param name="user"></param>
        /// <param name="status"></param>
        public delegate void PeerConnectionLostEventHandler(User user, NetStatus status);
        public event PeerConnectionLostEventHandler OnPeerConnectionLost;
        private void OnNetPeerConnectionStatusChanged(string peerName, NetStatus status)
        {
            // Every status change raises OnPeerConnectionLost, not only a lost connection. This
            // runs on the thread the network layer calls from, with no move to the UI thread. The
            // account lookup result is passed on whether or not it found one.
            User p2p = AccountMgr.GetAccount(peerName);
            if (OnPeerConnectionLost != null)
            {
                OnPeerConnectionLost(p2p, status);
            }
        }
    }
}
