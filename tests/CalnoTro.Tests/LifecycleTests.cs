/*
 * Checks the pad's lifecycle: reopening after a short unplug, disconnecting when the pad stays
 * away, deactivating, disconnecting, and closing the capture window, using the host's received
 * messages and the pad's trace.
 */
using System.Linq;
using System.Threading.Tasks;
using Epic.ESignature.Interfaces;
using Xunit;

namespace CalnoTro.Tests
{
    public class LifecycleTests
    {
        [Fact]
        public void TheWatchdogReopensARepluggedPadAndDisconnectsOneThatStaysAway()
        {
            // A 200 ms unplug followed by a plug must lead to a second port open while the pad
            // stays active. The final unplug, with no plug after it, must end in a
            // TemporaryCommunicationsError disconnect and a port close.
            using (var pad = Pad.Activated(script: "unplug\nwait 200\nplug\nwait 5500\nunplug\n"))
            {
                Assert.True(pad.Host.WaitFor("Action Activated", 2));
                Assert.Equal(2, pad.Trace.Count(line => line.StartsWith("port open")));
                Assert.True(pad.Host.Active);

                Assert.True(pad.Host.WaitFor("Status NotConnected TemporaryCommunicationsError"));
                Assert.Equal(ExceptionClass.TemporaryCommunicationsError, pad.Host.LastStatus.DeviceException.ExceptionClass);
                Assert.False(pad.Host.Active);
                Assert.StartsWith("port close", pad.Trace.Last(line => line.StartsWith("port")));
            }
        }

        [Fact]
        public void DeactivateStopsSigningAndDisconnectClosesThePad()
        {
            using (var pad = Pad.Activated())
            {
                pad.Host.Deactivate();

                Assert.False(pad.Host.Active);
                Assert.Equal("sigwindow rect=0,0,1,1", pad.Trace.Last(line => line.StartsWith("sigwindow")));
                Assert.Equal("refresh mode=0 rect=0,0,320,240", pad.Trace.Last(line => line.StartsWith("refresh")));

                pad.Host.Disconnect();

                // The first three received messages come from activation, so only what Disconnect
                // adds is compared here.
                Assert.Equal(new[] { "Status Disconnecting", "Status NotConnected" }, pad.Host.Received.Skip(3));
                Assert.StartsWith("port close", pad.Trace.Last());
            }
        }

        [Fact]
        public void AUserClosingTheCaptureWindowDisconnects()
        {
            using (var pad = Pad.Activated())
            {
                pad.Host.CloseForm();

                // The host deactivates and disconnects as soon as NotConnected arrives.
                Assert.True(pad.Host.WaitFor("Status NotConnected"));
                // Deactivate and Disconnect after the window has closed must return within 10
                // seconds. No further status may follow the NotConnected already received.
                Assert.True(Task.Run(() => { pad.Host.Deactivate(); pad.Host.Disconnect(); }).Wait(10000));
                Assert.Equal("Status NotConnected", pad.Host.Received.Last());
                Assert.False(pad.Host.Active);
                Assert.Equal("refresh mode=0 rect=0,0,320,240", pad.Trace.Last(line => line.StartsWith("refresh")));
            }
        }
    }
}
