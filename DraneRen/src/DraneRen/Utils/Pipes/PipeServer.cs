using DraneRen.Controllers;
using DraneRen.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace DraneRen.Utils.Pipes
{
    /// <summary>
    /// Receives the command line of a second start of the program through a named pipe and puts
    /// it in the command queue.
    /// </summary>
    public static class PipeServer
    {
        public static string PipeName = Defs.AppName;

        private static Thread pipeThread;
        private static volatile bool running;

        public static void Start()
        {
            running = true;
            pipeThread = new Thread(Listen);
            pipeThread.IsBackground = true;
            pipeThread.Start();
        }

        /// <summary>
        /// Each connection carries one command line, one argument per line, args[0] being the
        /// program path as ApplicationCommandLines.Parse expects.
        /// </summary>
        private static void Listen()
        {
            while (running)
            {
                NamedPipeServerStream pipe = null;
                try
                {
                    using (var server = pipe = new NamedPipeServerStream(PipeName, PipeDirection.In, 1))
                    {
                        server.WaitForConnection();
                        if (!running)
                        {
                            return;
                        }

                        var args = new List<string>();
                        using (var reader = new StreamReader(server))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                args.Add(line);
                            }
                        }
                        ApplicationCommandLines.Add(ApplicationCommandLines.Parse(args.ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    LogController.log.Debug("PipeServer", ex);
                    // The pipe could not be created (another instance owns the name): stop listening.
                    if (pipe == null)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the command line to a running instance. Returns false when none is listening.
        /// </summary>
        public static bool SendToRunningInstance(string[] args)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
                {
                    client.Connect(1000);
                    using (var writer = new StreamWriter(client))
                    {
                        foreach (var arg in args)
                        {
                            writer.WriteLine(arg);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stops the listening thread; an empty connection wakes it from WaitForConnection.
        /// </summary>
        public static void KillPipeThread()
        {
            if (pipeThread == null)
            {
                return;
            }
            running = false;
            SendToRunningInstance(new string[0]);
            pipeThread.Join(2000);
            pipeThread = null;
        }
    }
}
