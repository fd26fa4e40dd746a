/*
 * Stand-in for the robot controller's remote-pendant TCP service (a device; not rebuilt).
 * It answers the login line of the Sp1 link (Zenrolia.Robotics.Sp1.PendantLink): the login reply carries the
 * controller's licence verdict, and this stand-in has no licence to give, so a good login gets the
 * licence refusal and the connection ends there. A bad user or password gets its own refusal, and a
 * line that is no login gets the login refusal. A link that sends no login line within the login time
 * is served nothing: it is closed.
 * The login texts are hidden strings of the client (lx.com keys); both ends being ours, this end uses
 * the same placeholders ("lx" + key), built here rather than shared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs.Pendant
{
    /// <summary>
    /// Listens for pendant logins and answers each with the verdict.
    /// </summary>
    public sealed class PendantServer : IDisposable
    {
        // placeholders of the client's hidden strings: login format, login command, plain-password mark
        private static readonly string LoginFormat = Hidden(10610);
        private static readonly string LoginCommand = Hidden(10594);
        private static readonly string PlainPasswordMark = Hidden(10588);
        // replies: login refused, user refused, password refused, no licence
        private static readonly string ReplyLoginFailed = Hidden(10573);
        private static readonly string ReplyUserFailed = Hidden(10561);
        private static readonly string ReplyPasswordFailed = Hidden(10554);
        private static readonly string ReplyNoLicence = Hidden(10539);

        private readonly TcpListener listener;
        private readonly IDictionary<string, string> accounts;
        private Thread acceptor;

        /// <param name="address">Address to listen on.</param>
        /// <param name="port">Port to listen on; 0 takes a free one (see <see cref="Port"/>).</param>
        /// <param name="accounts">User names and their passwords.</param>
        public PendantServer(IPAddress address, int port, IDictionary<string, string> accounts)
        {
            listener = new TcpListener(address, port);
            this.accounts = accounts;
        }

        /// <summary>
        /// Gets or sets the time, in milliseconds, a link has to send its login line before it is closed.
        /// </summary>
        public int LoginTimeout { get; set; } = 5000;

        /// <summary>
        /// Gets the port listened on, once started.
        /// </summary>
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Start()
        {
            listener.Start();
            acceptor = new Thread(Accept) { IsBackground = true, Name = "PendantServer" };
            acceptor.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        /// <summary>
        /// The reply to one login line.
        /// </summary>
        private string Answer(string line)
        {
            foreach (string mark in new[] { PlainPasswordMark, string.Empty })
            {
                // the fields' places in the login line: format it with markers in place of user and password
                string shape = string.Format(CultureInfo.InvariantCulture, LoginFormat, LoginCommand, "\u0002", "\u0003", mark);
                string pattern = "^" + Regex.Escape(shape).Replace("\u0002", "(?<user>.*?)").Replace("\u0003", "(?<password>.*?)") + "$";
                Match m = Regex.Match(line, pattern, RegexOptions.Singleline);
                if (!m.Success)
                {
                    continue;
                }
                string password;
                if (m.Groups["user"].Success && !accounts.TryGetValue(m.Groups["user"].Value, out password))
                {
                    return ReplyUserFailed;
                }
                if (m.Groups["user"].Success && m.Groups["password"].Success && m.Groups["password"].Value != accounts[m.Groups["user"].Value])
                {
                    return ReplyPasswordFailed;
                }
                // a good login: the licence verdict stays a refusal
                return ReplyNoLicence;
            }
            return ReplyLoginFailed;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (SocketException)
            {
                // stopped
            }
            catch (ObjectDisposedException)
            {
                // stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = LoginTimeout;
                    string line = ReadLine(stream);
                    if (line == null)
                    {
                        return;
                    }
                    byte[] reply = Encoding.UTF8.GetBytes(Answer(line) + "\n");
                    stream.Write(reply, 0, reply.Length);
                    Console.WriteLine("{0}: login answered", client.Client.RemoteEndPoint);
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                    // the client went away, or sent no login in time
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            List<byte> line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0)
                {
                    return line.Count == 0 ? null : Encoding.UTF8.GetString(line.ToArray());
                }
                line.Add((byte)b);
            }
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }

        private static string Hidden(int key) => "lx" + key;
    }
}
