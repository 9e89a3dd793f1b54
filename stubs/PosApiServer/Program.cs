// Stand-in for the retail back-office REST API, for tests and local runs: the console start.
// Usage: mono PosApiServer.exe [http://127.0.0.1:5080/] [seed.json]; stops on Enter or Ctrl-C.
using System;
using System.Threading;

namespace PosApiServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            string seed = args.Length > 1 ? args[1] : null;
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };

            using (var server = new ApiServer(prefix, seed))
            {
                server.Start();
                Console.WriteLine("Stand-in retail back-office API listening on " + server.Prefix + " (Enter or Ctrl-C stops it)");
                // Enter stops it; with no console input (stdin closed) only Ctrl-C or a signal does.
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
