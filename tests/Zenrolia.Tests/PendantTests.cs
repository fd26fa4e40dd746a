/*
 * Connects a pendant protocol client to a local pendant server, or to a port where nothing
 * listens, and checks the ConnectFailedException code for each refusal. Connect wraps the call in
 * Assert.Throws, so a test fails if the connection succeeds, and it disposes the client
 * afterwards. The last test sends the exception through BinaryFormatter and back to show that its
 * code survives serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using Stubs.Pendant;
using Zenrolia.Sp1;
using Xunit;

namespace Zenrolia.Tests
{
    /// <summary>Remote pendant (Sp1/HT414): login to the pendant service and its refusals.</summary>
    public partial class PendantTests
    {
        /// <summary>
        /// Returns the exception that connect throws, so callers can check its code.
        /// </summary>
        private static ConnectFailedException Connect(ushort port, string user, string password)
        {
            using (var pendant = new HT414Protocol())
            {
                return Assert.Throws<ConnectFailedException>(() => pendant.connect("127.0.0.1", port, user, password));
            }
        }

        [Fact]
        public void Connect_with_a_good_login_ends_in_the_licence_refusal()
        {
            var accounts = new Dictionary<string, string> { { "default", "secret" } };
            using (var server = new PendantServer(IPAddress.Loopback, 0, accounts))
            {
                server.Start();
                // The account matches, so the login passes and the refusal comes from the licence
                // check that follows.
                Assert.Equal(ConnectFailedCode.LICENCE_NOT_FOUND, Connect((ushort)server.Port, "default", "secret").code);
            }
        }

        [Fact]
        public void Connect_where_nothing_listens_fails_with_cannot_connect()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Binding port 0 yields a free port, and stopping the listener leaves nothing
            // listening on it.
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.Equal(ConnectFailedCode.CANNOT_CONNECT, Connect(port, "default", "secret").code);
        }

        [Fact]
        public void ConnectFailedException_keeps_its_code_through_serialization()
        {
            // Serializes into memory and reads back from position 0 to get a copy separate from
            // the thrown instance.
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new ConnectFailedException(ConnectFailedCode.PASSWORD_FAILED, "refused"));
                stream.Position = 0;
                var copy = (ConnectFailedException)formatter.Deserialize(stream);
                Assert.Equal(ConnectFailedCode.PASSWORD_FAILED, copy.code);
            }
        }
    }
}
