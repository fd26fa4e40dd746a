/*
 * Checks that the server closes a pendant link that connects but never logs in, as seen through
 * the disconnected event and the final status.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Stubs.Pendant;
using Zenrolia.Sp1;
using Xunit;

namespace Zenrolia.Tests
{
    public partial class PendantTests
    {
        [Fact]
        public void A_link_with_no_login_is_closed_by_the_service()
        {
            // The server has no accounts and a short login timeout, and port 0 lets the system
            // choose a free port.
            using (var server = new PendantServer(IPAddress.Loopback, 0, new Dictionary<string, string>()) { LoginTimeout = 200 })
            using (var pendant = new HT414Protocol())
            {
                server.Start();
                var closed = new ManualResetEventSlim();
                pendant.disconnected += (sender, e) =>
                {
                    // Only the DISCONNECT_EVENT status counts as the server closing the link.
                    if (e.status == DisconnectStatus.DISCONNECT_EVENT)
                    {
                        closed.Set();
                    }
                };
                // With empty credentials connect still returns, and the close arrives later
                // through the event.
                pendant.connect("127.0.0.1", (ushort)server.Port, "", "");
                Assert.True(closed.Wait(5000));
                Assert.Equal(ConnectionStatus.DISCONNECT, pendant.Status);
            }
        }
    }
}
