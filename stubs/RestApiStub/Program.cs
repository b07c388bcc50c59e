// Starts the stand-in of the REST API from the command line:
//   mono RestApiStub.exe <port> [seed.json] [settings.json]
// It listens on http://127.0.0.1:<port>/ until Ctrl+C.
using System;
using System.Threading;

namespace RestApiStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: mono RestApiStub.exe <port> [seed.json] [settings.json]");
                return 2;
            }
            using (var server = new RestApiServer(port, args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null))
            {
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                server.Start();
                Console.WriteLine("RestApiStub listening on " + server.BaseUrl);
                stop.Wait();
            }
            return 0;
        }
    }
}
