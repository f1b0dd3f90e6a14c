// Stand-in for the machine's controller server: console host of ControllerServer.
// Usage: ControllerServer.exe <port>   (listens on 127.0.0.1:<port>, discovery on 127.0.0.1:5009)
using System;
using System.Threading;

namespace BrilaDex.Stubs.ControllerServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: ControllerServer.exe <port>");
                return 1;
            }
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (var server = new ControllerServer(port))
            {
                server.Start();
                Console.WriteLine("Controller server stand-in listening on 127.0.0.1:" + server.Port);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
