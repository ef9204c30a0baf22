/*
 * Runs whole signing sessions through Pad. Each test activates a field, plays a pen script and
 * waits for the lines PadHost records. It then checks them against the trace and the capture form.
 * The scripts tap hot spot 0 for Clear, 1 for OK, 4 for Next and 5 for Previous.
 */
using System.Linq;
using Epic.ESignature.Interfaces;
using Xunit;

namespace CalnoTro.Tests
{
    public class SigningTests
    {
        /// <summary>
        /// One stroke with a 500 pause while the pen is down. Each stroke yields two Signature
        /// lines here, one mid-stroke and one at pen up.
        /// </summary>
        private const string Sign = "down 120 100\nmove 150 130\nwait 500\nmove 180 90\nmove 210 140\nup\n";

        [Fact]
        public void ActivateWritesTheFieldTextAndSendsActivated()
        {
            using (var pad = Pad.Activated("Sign for the parcel"))
            {
                Assert.Equal("Action Activated", pad.Host.Received.Last());
                Assert.True(pad.Host.Active);
                Assert.Contains(pad.Trace, line => line.StartsWith("write dest=0") && line.EndsWith("text=Sign for the parcel"));
                Assert.Contains(pad.Trace, line => line.StartsWith("hotspot add 1 "));
                // Next and Previous were not requested, so their hot spots are never added.
                Assert.DoesNotContain(pad.Trace, line => line.StartsWith("hotspot add 4 ") || line.StartsWith("hotspot add 5 "));
            }
        }

        [Fact]
        public void SigningSendsSignatureDataWhileDownAndAgainAtPenUp()
        {
            using (var pad = Pad.Activated(script: Sign))
            {
                Assert.True(pad.Host.WaitFor("Signature", 2));
                SignatureData signature = pad.Host.LastSignature;
                Assert.True(Pad.InkPixels(signature.ImageEncoding) > 50);
                Assert.NotEmpty(signature.AuthenticationData);
                Assert.Contains("pen up", pad.Trace);
            }
        }

        [Fact]
        public void ClearRemovesTheSignatureFromTheLcdButtonAndTheForm()
        {
            using (var pad = Pad.Activated(script: Sign + "wait 300\ntap 0\nwait 800\n" + Sign))
            {
                Assert.True(pad.Host.WaitFor("Action ClearAndStayActive"));
                // Stroke, Clear tap, stroke again: two Signature lines per stroke gives 4.
                Assert.True(pad.Host.WaitFor("Signature", 4));
                Assert.True(pad.Host.ButtonEnabled("Clear"));

                pad.Host.Click("Clear");
                pad.Host.Click("Clear");

                // Only one of the two form clicks sends an action, so with the LCD tap the count
                // is 2.
                Assert.Equal(2, pad.Host.Count("Action ClearAndStayActive"));
                Assert.False(pad.Host.ButtonEnabled("Accept"));
            }
        }

        [Fact]
        public void AcceptSendsTheSignatureFromTheLcdOkAndTheForm()
        {
            using (var pad = Pad.Activated(script: Sign + "wait 300\ntap 1\n"))
            {
                Assert.True(pad.Host.WaitFor("Action Accept"));
                Assert.True(Pad.InkPixels(pad.Host.LastAction.Data.Value.ImageEncoding) > 50);

                pad.Host.Click("Accept");

                // The form's Accept still sends after the LCD one and carries authentication data.
                Assert.Equal(2, pad.Host.Count("Action Accept"));
                Assert.NotEmpty(pad.Host.LastAction.Data.Value.AuthenticationData);
            }
        }

        [Fact]
        public void WithAcceptAllAndNextEnabledOkIsNotOffered()
        {
            using (var pad = Pad.Activated(next: true, script: Sign + "wait 300\ntap 1\n", options: Pad.Options("Accept", "ALL")))
            {
                Assert.True(pad.Host.WaitFor("Signature", 2));
                // The trace is written on the pad's own schedule, so this polls until the OK tap
                // has found no hot spot.
                Assert.True(SpinWait(() => pad.Trace.Contains("tap 1: no hot spot")));
                Assert.False(pad.Host.ButtonEnabled("Accept"));
                Assert.Equal(0, pad.Host.Count("Action Accept"));
            }
        }

        [Fact]
        public void NextAndPreviousAreSentFromTheLcdAndTheForm()
        {
            using (var pad = Pad.Activated(next: true, previous: true, script: "tap 4\nwait 700\ntap 5\n"))
            {
                Assert.True(pad.Host.WaitFor("Action Previous"));
                pad.Host.Click("Next");
                pad.Host.Click("Previous");

                Assert.Equal(new[] { "Action Next", "Action Previous", "Action Next", "Action Previous" },
                             pad.Host.Received.Where(line => line.StartsWith("Action N") || line.StartsWith("Action P")));
            }
        }

        [Fact]
        public void TheFormsXButtonCancelsAndDeactivates()
        {
            using (var pad = Pad.Activated(script: Sign))
            {
                Assert.True(pad.Host.WaitFor("Signature", 2));

                pad.Host.Click("X");

                Assert.Equal("Action UserCanceled", pad.Host.Received.Last(line => line.StartsWith("Action")));
                Assert.False(pad.Host.Active);
                Assert.Equal("sigwindow rect=0,0,1,1", pad.Trace.Last(line => line.StartsWith("sigwindow")));
            }
        }

        internal static bool SpinWait(System.Func<bool> condition)
        {
            // Uses the same 15-second limit as WaitFor and returns false on timeout.
            return System.Threading.SpinWait.SpinUntil(condition, 15000);
        }
    }
}
