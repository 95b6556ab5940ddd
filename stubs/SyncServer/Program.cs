/*
 * Stand-in for the sync server, which can't be had here: starts StandInServer on the URL prefix
 * given as the first argument and keeps it running until the process is stopped.
 */
using System;
using System.Threading;

namespace SyncServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SyncServer <prefix>, such as http://127.0.0.1:8080/");
                return 1;
            }
            var server = new StandInServer(args[0]);
            server.Start();
            Console.WriteLine("Sync server stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
