// Example: connect to a robot controller, read its versions and arms, then log out.
// Usage: Zenrolia.Example HOST PORT USER [PASSWORD]
using System;
using System.Reactive.Linq;
using System.Threading;
using Zenrolia.Robotics.Soap.Proxies;

namespace Zenrolia.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: Zenrolia.Example HOST PORT USER [PASSWORD]");
                return 2;
            }
            var proxy = ProxyFactory.ConnectTo(args[0], int.Parse(args[1]), args[2], args.Length > 3 ? args[3] : "", ProxyFactory.ConnexionLevel.HIGHER_LEVEL);
            using (proxy)
            {
                Console.WriteLine("Connected through {0}, SOAP server {1}", proxy.GetType().Name, proxy.SoapVersion);
                var version = proxy.GetControllerVersion(out var compatibility);
                Console.WriteLine("Controller version {0}, compatibility {1}", version, compatibility);
                foreach (var arm in proxy.GetRobotAsync().Wait())
                    Console.WriteLine("Arm: {0}", arm);
            }
            // Dispose only starts the logout: the program waits for it before it ends.
            if (!SpinWait.SpinUntil(() => !proxy.Connected, TimeSpan.FromSeconds(30)))
            {
                Console.Error.WriteLine("The logout did not end.");
                return 1;
            }
            return 0;
        }
    }
}
