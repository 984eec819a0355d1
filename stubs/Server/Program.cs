// Stand-in for the MultiTrans server: the command that runs it until it is killed.
// mono MultiTrans.Server.exe [--rest-port N] [--data path]
using System;
using System.Threading;

namespace MultiTrans.Server
{
    /// <summary>
    /// In this stub, any unknown argument, or a --rest-port value that does not parse as a number,
    /// prints the usage and exits with 2.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataPath = null;
            var restPort = MultiTransServer.DefaultRestPort;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--rest-port" && i + 1 < args.Length && int.TryParse(args[i + 1], out restPort))
                {
                    i++;
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataPath = args[++i];
                }
                else
                {
                    Console.Error.WriteLine("Usage: mono MultiTrans.Server.exe [--rest-port N] [--data path]");
                    return 2;
                }
            }

            var server = new MultiTransServer(dataPath, restPort);
            server.Start();
            Console.WriteLine($"MultiTrans server stand-in ready: WCF services at {MultiTransServer.ServiceRoot}, workflow REST at {server.RestAddress}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
