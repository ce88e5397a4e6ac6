// Stand-in for the maker's account/classroom server (a host): starts AccountServer on 127.0.0.1.
// Usage: mono AccountServer.exe [port]  (default: the Port setting in App.config)
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace AccountServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            int port = int.Parse(args.Length > 0 ? args[0] : settings["Port"] ?? "9321");
            AccountServer server = new AccountServer(settings["Version"], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["UpdateFolder"]), settings["UrlHeader"], settings["Catalog"]);
            server.Start(IPAddress.Loopback, port);
            Console.WriteLine("AccountServer listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
