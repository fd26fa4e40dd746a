/*
 * Console host of the remote-pendant stand-in (see PendantServer.cs).
 * Usage: PendantServer <address> <port> [<user> <password>]...; it serves until the process is ended.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;

namespace Stubs.Pendant
{
    /// <summary>
    /// Starts a PendantServer from address, port and user/password pairs, then blocks forever; a
    /// repeated user keeps its last password.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: PendantServer <address> <port> [<user> <password>]...");
                return 2;
            }
            Dictionary<string, string> accounts = new Dictionary<string, string>();
            for (int i = 2; i < args.Length; i += 2)
            {
                accounts[args[i]] = args[i + 1];
            }
            using (PendantServer server = new PendantServer(IPAddress.Parse(args[0]), int.Parse(args[1], CultureInfo.InvariantCulture), accounts))
            {
                server.Start();
                Console.WriteLine("Pendant stand-in listening on {0}:{1}", args[0], server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
