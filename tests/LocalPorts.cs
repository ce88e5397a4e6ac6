using System.Net;
using System.Net.Sockets;

namespace Tests
{
    /// <summary>
    /// Ports on this machine for the tests' own servers, or for a server that is known to be down.
    /// </summary>
    static class LocalPorts
    {
        /// <summary>A loopback port nothing listens on at the moment of the call.</summary>
        public static int Free()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }
    }
}
