// Stand-in for the maker's licence, profile and account service: starts the refusing server on 127.0.0.1
// (RefusingLicenseServer) on the port given, or a free one, and runs until Enter or Ctrl+C
// (a closed standard input does not stop it).
using System;
using System.Threading;

namespace LicenseService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 0;
            using (var stop = new ManualResetEvent(false))
            using (var server = new RefusingLicenseServer(port))
            {
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                Console.WriteLine("Licence service stand-in refusing every request at " + server.Url);
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
                Console.WriteLine("Stopped after refusing " + server.RequestCount + " request(s).");
            }
            return 0;
        }
    }
}
