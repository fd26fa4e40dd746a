// Stand-in for the robot controller's SOAP service (a device): a console program that listens on 127.0.0.1 and
// answers the V0, V1, V2 and V3 operations the library's proxies call, from the requests and its own state.
using System;
using System.Threading;

namespace ControllerServer
{
    public static class Program
    {
        /// <summary>
        /// ControllerServer PORT [USER PASSWORD]...: serves until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: ControllerServer PORT [USER PASSWORD]...");
                return 2;
            }
            var state = new ControllerState();
            for (int i = 1; i + 1 < args.Length; i += 2)
                state.Users[args[i]] = args[i + 1];
            using (var server = new SoapServer(state, port))
            {
                server.Start();
                Console.WriteLine("Controller stand-in listening on http://127.0.0.1:{0}/", server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
