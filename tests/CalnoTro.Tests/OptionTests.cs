/*
 * Checks settings read at activation: pen width, zoom and border change the signed image, the
 * capture window's bounds are saved and restored and its buttons scale, and logging writes
 * formatted trace lines. A pad opened with the alternate flag must read the settings ending in 2.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PelviZa;
using Xunit;

namespace CalnoTro.Tests
{
    public class OptionTests
    {
        private const string Sign = "down 120 100\nmove 150 150\nmove 180 100\nmove 210 140\nup\n";

        /// <summary>
        /// Signs the same four-point stroke with the given settings and returns the ink count of
        /// the image, with the bounds of the ink through the out parameter.
        /// </summary>
        private static int SignedImage(string[] options, out Rectangle bounds)
        {
            using (var pad = Pad.Activated(script: Sign, options: Pad.Options(options)))
            {
                Assert.True(pad.Host.WaitFor("Signature"));
                return Pad.Ink(pad.Host.LastSignature.ImageEncoding, out bounds);
            }
        }

        [Fact]
        public void PenWidthZoomAndBorderChangeTheImage()
        {
            int plain = SignedImage(new string[0], out Rectangle plainBounds);
            int thin = SignedImage(new[] { "PenWidth", "2" }, out Rectangle _);
            SignedImage(new[] { "Zoom", "1", "Border", "5" }, out Rectangle zoomed);
            SignedImage(new[] { "Zoom", "1", "Border", "25" }, out Rectangle bordered);

            // Width 2 must give less than half the default ink. With zoom on, a 25 border leaves
            // the stroke shorter than a 5 border does.
            Assert.True(thin * 2 < plain);
            Assert.InRange(plainBounds.Height, 20, 35);
            Assert.InRange(zoomed.Height, 66, 74);
            Assert.InRange(bordered.Height, 40, 55);
        }

        [Fact]
        public void TheWindowIsSavedRestoredAndScalesItsControls()
        {
            var hideCapWinOff = Pad.Options("HideCapWin", "0");
            using (var pad = Pad.Activated(options: hideCapWinOff))
            {
                pad.Host.Bounds = new Rectangle(40, 60, 320, 260);
                Rectangle small = pad.Host.ButtonBounds("Accept");
                pad.Host.Bounds = new Rectangle(30, 50, 600, 400);
                Rectangle large = pad.Host.ButtonBounds("Accept");

                // Controls scale with the window. For example, an 80-wide button at 320 wide
                // should be 150 wide at 600, within 2 for rounding, and its top scales by 400/260
                // the same way.
                Assert.InRange(large.Width, small.Width * 600 / 320 - 2, small.Width * 600 / 320 + 2);
                Assert.InRange(large.Top, small.Top * 400 / 260 - 2, small.Top * 400 / 260 + 2);
                // Each resize stores the latest bounds under these names, and the next activation
                // restores them.
                Assert.Equal(new[] { "30", "50", "600", "400" }, new[] { "CapWinLeft", "CapWinTop", "CapWinWidth", "CapWinHeight" }.Select(pad.Host.SavedWindowValue));
            }
            using (var pad = Pad.Activated(options: hideCapWinOff))
            {
                Assert.Equal(new Rectangle(30, 50, 600, 400), pad.Host.Bounds);
            }
        }

        [Fact]
        public void TheLogHoldsEachTraceLineWithItsOwnFormatAndArguments()
        {
            // A fresh directory for each run, so exactly one PadDevice log file can be found
            // below.
            string logDir = Path.Combine(Path.GetTempPath(), "padlog-" + System.Guid.NewGuid().ToString("N")) + "/";
            using (var pad = Pad.Activated(script: Sign, options: Pad.Options("LogEnabled", "1", "LogFilePath", logDir)))
            {
                Assert.True(pad.Host.WaitFor("Signature"));
            }
            string[] log = File.ReadAllLines(Directory.GetFiles(logDir, "PadDevice*.log").Single());

            Assert.Contains(log, line => line.EndsWith(" >OnPenDown Connected Active"));
            Assert.Contains(log, line => line.EndsWith(" >OnLoad"));
            Assert.Contains(log, line => line.EndsWith(" >>LCDRefresh(Mode=Clear  Win={X=0,Y=0,Width=320,Height=240}"));
            // No line may keep an unfilled "{0}" placeholder. The last line starts with 40 spaces
            // and then one more.
            Assert.DoesNotContain(log, line => line.Contains("{0}"));
            Assert.StartsWith(new string(' ', 40) + " ", log.Last());

            Log.Init(logDir, "Locked");
            Log.Enabled = true;
            Log.Msg("first");
            // Holding the file open with FileShare.None makes the next write throw IOException.
            using (new FileStream(Directory.GetFiles(logDir, "Locked*.log").Single(), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Assert.Throws<IOException>(() => Log.Msg("refused"));
            }
            // Once the lock is released, a write must finish within 5 seconds, so a failed write
            // must not leave logging stuck.
            Assert.True(Task.Run(() => Log.Msg("next")).Wait(5000));
            // Log is static, so it is switched off again to keep the following tests from writing
            // to this directory.
            Log.Enabled = false;
        }

        [Fact]
        public void PadDeviceAltConnectsWithTheSettingsEndingIn2AndKeepsItsOwnWindowKey()
        {
            using (var pad = new Pad(options: Pad.Options("TabletType2", "6", "TabletComPort2", "3")))
            {
                pad.Host.Connect(true);
                pad.Host.Activate(new Epic.ESignature.Interfaces.SignatureFieldInfo(null));

                // Connect(true) takes TabletType2 and TabletComPort2, and the window values are
                // kept under a key ending in Properties2.
                Assert.Contains("port open type=6 com=3", pad.Trace);
                Assert.EndsWith("\\Properties2", pad.Host.PropRegKeyCurrentUser);
                Assert.NotNull(pad.Host.SavedWindowValue("CapWinWidth"));
            }
        }
    }
}
