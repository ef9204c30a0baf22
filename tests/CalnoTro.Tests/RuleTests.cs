/*
 * Exercises the capture form's helpers directly, in the test's own AppDomain. It covers word
 * splitting, the control's blank-screen flag and LCD button as seen in its trace file, BITMAP
 * handling, RawByteArray marshalling, RegistryVars and Util. Tests that create the control call
 * TracedPad first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AxSIGPLUSLib;
using Microsoft.Win32;
using PelviZa;
using Xunit;

namespace CalnoTro.Tests
{
    /// <summary>
    /// The rules that the capture form and its utilities rest on, each tried where a fault would hide.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void GrabNextWordEndsAWordAtASpaceATabOrALineBreak()
        {
            string text = "  ab  cd\tef\ngh";
            // Leading blanks are skipped. A space or tab ending the word is removed with it, but a
            // line break stays at the front of the rest, and null gives "".
            Assert.Equal("ab", Globals.GrabNextWord(ref text));
            Assert.Equal(" cd\tef\ngh", text);
            Assert.Equal("cd", Globals.GrabNextWord(ref text));
            Assert.Equal("ef", Globals.GrabNextWord(ref text));
            Assert.Equal("\ngh", text);
            text = null;
            Assert.Equal("", Globals.GrabNextWord(ref text));
        }

        /// <summary>
        /// Sets a fresh empty trace file and a 320x240 screen. Both are process-wide and must be in
        /// place before the control is built.
        /// </summary>
        private static string TracedPad(out string tracePath)
        {
            tracePath = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("SIGPLUS_TRACE", tracePath);
            Environment.SetEnvironmentVariable("SIGPLUS_LCD", "320x240");
            return tracePath;
        }

        [Fact]
        public void TheBlankScreenFlagFollowsClearsWritesAndInk()
        {
            TracedPad(out string tracePath);
            using (var pad = new AxSigPlusEx())
            {
                var full = new Rectangle(0, 0, 320, 240);
                Assert.False(pad.LcdClear);
                pad.LCDRefresh(WriteMode.Clear, full);
                Assert.True(pad.LcdClear);
                pad.LCDRefresh(WriteMode.Clear, full);
                // This form of Assert.Single needs exactly one equal line, so the second clear of
                // a screen that was already blank sent nothing.
                Assert.Single(File.ReadAllLines(tracePath), "refresh mode=0 rect=0,0,320,240");

                // Writing to the background or clearing a small area leaves the flag set. A
                // foreground string or file clears it.
                pad.LCDWriteString(MemDest.Background, WriteMode.Transparent, full, "x");
                pad.LCDRefresh(WriteMode.Clear, new Rectangle(0, 0, 10, 10));
                Assert.True(pad.LcdClear);
                pad.LCDWriteString(MemDest.Foreground, WriteMode.Transparent, full, "x");
                Assert.False(pad.LcdClear);
                pad.LCDRefresh(WriteMode.Clear, full);
                pad.LCDWriteFile(MemDest.Foreground, WriteMode.Transparent, full, ImageFileFormatEnum.Bmp, "x.bmp");
                Assert.False(pad.LcdClear);

                pad.LCDRefresh(0, 0, 0, 320, 240);
                pad.LcdCaptureMode = LcdCaptureMode.Autoerase;
                new AxSigPlusEventMulticaster(pad).PenDown();
                Assert.True(pad.LcdClear);
                pad.LcdCaptureMode = LcdCaptureMode.Ink;
                // A pen-down leaves the screen blank in Autoerase mode and counts as ink in Ink
                // mode.
                new AxSigPlusEventMulticaster(pad).PenDown();
                Assert.False(pad.LcdClear);
            }
        }

        [Fact]
        public void AnLcdButtonIsPressedOnlyWhileVisibleAndNeverWhenDisabled()
        {
            TracedPad(out string tracePath);
            using (var pad = new AxSigPlusEx())
            {
                var disabled = new LcdButton(true);
                disabled.Visible = true;
                disabled.Pressed = true;
                // A button built with true ignores Pressed even while visible; one that is not yet
                // visible ignores it too.
                Assert.False(disabled.Pressed);

                var button = new LcdButton(false);
                button.Init(pad, 9, 10, 20, "OK", 12, "Arial");
                button.Pressed = true;
                Assert.False(button.Pressed);
                Assert.False(button.CheckIfPressed());

                button.Visible = true;
                Assert.Contains($"hotspot add 9 rect=10,20,{button.Width},{button.Height}", File.ReadAllLines(tracePath));
                button.Pressed = true;
                Assert.True(button.Pressed);
                // The pressed refresh uses a box 2 pixels lower and 4 shorter than the button, so
                // y=20 with height h gives y=22 and height h-4.
                Assert.Equal($"refresh mode=1 rect=10,22,{button.Width},{button.Height - 4}", File.ReadAllLines(tracePath).Last());
                Assert.False(button.CheckIfPressed());

                button.Visible = false;
                Assert.Equal(new[] { $"refresh mode=0 rect=10,20,{button.Width},{button.Height}", "hotspot clear" }, File.ReadAllLines(tracePath).Skip(File.ReadAllLines(tracePath).Length - 2));
            }
        }

        [Fact]
        public void BitmapLoadsSavesTurnsGreyAndFrames()
        {
            var bitmap = new BITMAP();
            byte[] bmp = FingerprintTests.ReaderBmp(3, 2);
            bitmap.LoadFromByteArray(bmp);
            Assert.Equal(bmp, bitmap.SaveToByteArray());
            Assert.Throws<ArgumentException>(() => new BITMAP().LoadFromByteArray(bmp.Take(60).ToArray()));

            bitmap.ConvertTo8BitGray();
            Assert.Equal(8, bitmap.BitsPerPixel);
            Assert.Equal(256, bitmap.ClrUsed);
            // The size is the 54-byte header, plus 256 palette entries of 4 bytes, plus two rows
            // of 3 pixels padded to 4 bytes each: 1086 bytes.
            Assert.Equal(54 + 256 * 4 + 4 * 2, bitmap.FileSize);
            Assert.Equal(bitmap.FileSize, bitmap.SaveToByteArray().Length);
            byte[] grey = bitmap.SaveToByteArray();
            // Bytes 46 to 49 are the colours-used count. Zero means the full palette at 8 bits, so
            // the pixels must read the same.
            Array.Clear(grey, 46, 4);
            var fullPalette = new BITMAP();
            fullPalette.LoadFromByteArray(grey);
            Assert.Equal(bitmap.Histogram(), fullPalette.Histogram());

            bitmap.AddFrame(255, 2, 1);
            // Adds 2 columns per side and 1 row above and below: 3+4=7 wide and 2+2=4 high.
            Assert.Equal(7, bitmap.Width);
            Assert.Equal(4, bitmap.Height);
            Assert.Equal(255, bitmap.Pixel(0, 0) & 0xFF);
            Assert.Equal(255, bitmap.Pixel(6, 3) & 0xFF);
            var reloaded = new BITMAP();
            reloaded.LoadFromByteArray(bitmap.SaveToByteArray());
            Assert.Equal(7, reloaded.Width);

            // Inserts 68 filler bytes after the 40-byte info header to make a 108-byte V4 header.
            // It then patches the file size at offset 2, the pixel offset 14+108=122 at offset 10,
            // and the header size at offset 14.
            byte[] v4 = bmp.Take(54).Concat(Enumerable.Range(1, 68).Select(i => (byte)i)).Concat(bmp.Skip(54)).ToArray();
            BitConverter.GetBytes(v4.Length).CopyTo(v4, 2);
            BitConverter.GetBytes(122).CopyTo(v4, 10);
            BitConverter.GetBytes(108).CopyTo(v4, 14);
            var masked = new BITMAP();
            masked.LoadFromByteArray(v4);
            Assert.Equal(v4, masked.SaveToByteArray());
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Named
        {
            public string Name;
            public int Value;
        }

        [Fact]
        public void RawByteArrayCarriesAStructureWithAStringThereAndBack()
        {
            // Each round takes fresh unmanaged memory, which may still hold an earlier round's bytes.
            for (int i = 0; i < 100; i++)
            {
                var named = (Named)RawByteArray.ToStruct(RawByteArray.FromStruct(new Named { Name = "n" + i, Value = i }), typeof(Named));
                Assert.Equal("n" + i, named.Name);
                Assert.Equal(i, named.Value);
            }
        }

        [Fact]
        public void RegistryVarsReadBooleansLooselyAndKeepDefaults()
        {
            // The false strings stay false even with true as the default. Empty and null return
            // the default given.
            Assert.False(RegistryVars.StringToBool("Off", true));
            Assert.False(RegistryVars.StringToBool("0", true));
            Assert.False(RegistryVars.StringToBool("false", true));
            Assert.True(RegistryVars.StringToBool("yes", false));
            Assert.True(RegistryVars.StringToBool("", true));
            Assert.False(RegistryVars.StringToBool(null, false));

            RegistryVars.RegKey = "HKEY_CURRENT_USER\\SOFTWARE\\CalnoTroTests\\" + Guid.NewGuid().ToString("N");
            Assert.Equal(7, RegistryVars.UpdateRegistryInt16("Count", 7));
            Assert.Equal(2.5, RegistryVars.UpdateRegistryDouble("Ratio", 2.5));
            Assert.True(RegistryVars.UpdateRegistryBool("Flag", true));
            // An int is stored as a DWORD, which still reads back as 9. The string "no" reads as
            // false and is written back as "0".
            Registry.SetValue(RegistryVars.RegKey, "Count", 9);
            Registry.SetValue(RegistryVars.RegKey, "Flag", "no");
            Assert.Equal(9, RegistryVars.UpdateRegistryInt16("Count", 7));
            Assert.False(RegistryVars.UpdateRegistryBool("Flag", true));
            Assert.Equal("0", Registry.GetValue(RegistryVars.RegKey, "Flag", null));
            Assert.Equal(AcceptEnableLogic.ALL, RegistryVars.UpdateRegistryEnum("Accept", AcceptEnableLogic.ALL));
        }

        [Fact]
        public void UtilRoundsUpToMultiplesAndKeepsValuesInRange()
        {
            // Rounds up to a multiple of 8, for example 13 to 16 and 17 to 24; an exact multiple
            // stays as it is.
            Assert.Equal(16, Util.MakeMultipleOf(13, 8));
            Assert.Equal(16, Util.MakeMultipleOf(16, 8));
            Assert.Equal((short)24, Util.MakeMultipleOf((short)17, 8));
            Assert.True(Util.InRange(5, 10, 1));
            Assert.False(Util.InRange(11, 1, 10));
            // Bounds can come in either order; 42 against 10 and 1 becomes 10, and -0.015 scaled
            // by 100 becomes -2.
            Assert.Equal(10, Util.ForceInRange(42, 10, 1));
            Assert.Equal(1, Util.ForceInRange(-3, 1, 10));
            Assert.Equal(-2, Util.DblToScaledInt32(-0.015, 100));
        }
    }
}
