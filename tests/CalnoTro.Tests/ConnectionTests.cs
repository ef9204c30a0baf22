/*
 * Checks the status messages the host receives when connecting to a present pad and to an
 * unplugged one.
 */
using Epic.ESignature.Interfaces;
using Xunit;

namespace CalnoTro.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectReportsConnectingThenConnected()
        {
            using (var pad = new Pad())
            {
                pad.Host.Connect(false);

                // Only these two statuses arrive, in this order, and opening the port shows up in
                // the trace.
                Assert.Equal(new[] { "Status Connecting", "Status Connected" }, pad.Host.Received);
                Assert.Contains(pad.Trace, line => line.StartsWith("port open"));
            }
        }

        [Fact]
        public void ConnectToAnUnpluggedPadReportsNotConnectedWithAnException()
        {
            using (var pad = new Pad(unplugged: true))
            {
                pad.Host.Connect(false);

                Assert.Equal(ConnectionState.NotConnected, pad.Host.ConnectionState);
                // An unplugged pad leaves the state NotConnected with a FATAL status that carries
                // the device exception.
                Assert.Contains("Status NotConnected FATAL", pad.Host.Received);
                Assert.NotNull(pad.Host.LastStatus.DeviceException);
            }
        }
    }
}
