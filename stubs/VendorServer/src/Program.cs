// Stand-in for the vendor's licence server and crash-report endpoint: command-line host of Server.
using System;
using System.IO;
using System.Threading;

namespace VendorServer
{
    class Program
    {
        // Usage: VendorServer.exe [port] [reportsDir]
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string reportsDir = args.Length > 1 ? args[1] : "reports";

            Server server = new Server();
            server.Start(port, reportsDir);
            Console.WriteLine("VendorServer listening on http://127.0.0.1:" + port + "/ (reports: " + Path.GetFullPath(reportsDir) + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
