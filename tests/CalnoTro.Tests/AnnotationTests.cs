/*
 * Checks how annotation text reaches the pad's screen, using the text of each "write dest=0" trace
 * line: long text is paged before the signing page, and every line-break form splits the text,
 * with long words wrapped.
 */
using System.Linq;
using Xunit;

namespace CalnoTro.Tests
{
    public class AnnotationTests
    {
        /// <summary>
        /// Keeps only trace lines starting "write dest=0" and returns what follows the first
        /// "text=", so each entry is one shown line of text.
        /// </summary>
        private static string[] Written(Pad pad) =>
            pad.Trace.Where(line => line.StartsWith("write dest=0")).Select(line => line.Substring(line.IndexOf("text=") + 5)).ToArray();

        [Fact]
        public void LongTextIsShownPageByPageBeforeTheSigningPage()
        {
            string text = string.Join("\n", Enumerable.Range(1, 12).Select(i => "line" + i));
            using (var pad = Pad.Activated(text, lcd: "240x64",
                script: "tap 3\nwait 700\ntap 3\nwait 700\ntap 3\nwait 700\ndown 90 20\nmove 110 40\nmove 130 20\nup\nwait 700\ntap 2\n"))
            {
                Assert.True(pad.Host.WaitFor("Signature", 2));
                Assert.True(Pad.InkPixels(pad.Host.Signatures.First().ImageEncoding) > 0);
                // The second showing of "line11" can be traced after the Signature event, so this
                // polls until it appears twice before the whole list is compared.
                Assert.True(SigningTests.SpinWait(() => Written(pad).Count(line => line == "line11") == 2));

                string[] written = Written(pad);
                Assert.Equal(new[] { "line1", "line2", "line3", "line4", "line5" }, written.Take(5));
                Assert.Equal(new[] { "line6", "line7", "line8", "line9", "line10", "line11", "line12", "line11", "line12" }, written.Skip(5));
                Assert.Equal("sigwindow rect=0,0,1,1", pad.Trace.First(line => line.StartsWith("sigwindow")));
                Assert.Equal("", pad.Host.LastSignature.AuthenticationData);
            }
        }

        [Fact]
        public void TextIsSplitAtEachLineBreakFormAndWrappedToTheBox()
        {
            string wide = new string('W', 60);
            using (var pad = Pad.Activated("one\r\ntwo\n\rthree\rfour\tfive " + wide + " six"))
            {
                // "\r\n", "\n\r" and a lone "\r" each end one line, the tab becomes a space, and
                // the 60-character word takes a line of its own between its neighbours.
                Assert.Equal(new[] { "one", "two", "three", "four five", wide, "six" }, Written(pad));
            }
        }
    }
}
