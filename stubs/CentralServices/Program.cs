// Stand-in for the maker's central servers (not the real services): starts the SOAP stand-in and
// waits until Ctrl+C.
using System;
using System.Threading;

namespace CentralServices
{
    /// <summary>
    /// Starts <see cref="CentralServicesServer"/> on 127.0.0.1 (<c>--port N</c>, default 8731).
    /// </summary>
    public static class Program
    {
        /// <summary>Starts the server and waits until Ctrl+C.</summary>
        public static void Main(string[] args)
        {
            int lPort = 8731;
            int lIndex = Array.IndexOf(args, "--port");
            if (lIndex >= 0 && lIndex + 1 < args.Length)
            {
                lPort = int.Parse(args[lIndex + 1]);
            }
            CentralServicesServer lServer = new CentralServicesServer();
            lServer.Start(lPort);
            Console.WriteLine("Central services stand-in listening on " + lServer.BaseUrl);
            ManualResetEventSlim lStop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; lStop.Set(); };
            lStop.Wait();
            lServer.Stop();
        }
    }
}
