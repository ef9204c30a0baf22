/*
 * Builds 32-bit BMPs in memory and uses them to check the fingerprint path: a button tap captures
 * the reader's image, shows it and returns it as the signature image with tagged authentication
 * data. It also checks the short key and the tagged text against the stored bitmap bytes.
 */
using System;
using System.IO;
using System.Text;
using PelviZa;
using Xunit;

namespace CalnoTro.Tests
{
    public class FingerprintTests
    {
        /// <summary>
        /// A 32-bit BMP such as the reader delivers, its pixels in grey steps.
        /// </summary>
        internal static byte[] ReaderBmp(int width, int height)
        {
            // The 54-byte header is the 14-byte file header plus the 40-byte info header, so pixel
            // data starts right after it at offset 54.
            var bmp = new byte[54 + width * height * 4];
            bmp[0] = (byte)'B';
            bmp[1] = (byte)'M';
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(width).CopyTo(bmp, 18);
            BitConverter.GetBytes(height).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)32).CopyTo(bmp, 28);
            for (int i = 54; i < bmp.Length; i++)
            {
                // Pixels start at 54, and 54 % 4 == 2, so i % 4 == 1 hits the fourth byte of each
                // 4-byte pixel, which is always 255. The other bytes wrap modulo 256.
                bmp[i] = (byte)(i % 4 == 1 ? 255 : i * 7);
            }
            return bmp;
        }

        [Fact]
        public void TheFingerprintButtonCapturesShowsAndSendsAWidenedImage()
        {
            string bmpPath = Path.GetTempFileName();
            File.WriteAllBytes(bmpPath, ReaderBmp(20, 30));
            using (var pad = Pad.Activated(script: "tap 6\n", fingerprintBmp: bmpPath, options: Pad.Options("Fingerprint", "1")))
            {
                Assert.True(pad.Host.WaitFor("Signature"));

                Assert.True(pad.Host.PictureShown);
                Assert.StartsWith(Fingerprint.TagStr, pad.Host.LastSignature.AuthenticationData);
                byte[] image = Convert.FromBase64String(pad.Host.LastSignature.ImageEncoding);
                // Expected width traced for a 20x30 source: 30 * 4.7297... = 141.89, minus 20 is
                // 121.89, halved and truncated is 60, so 20 + 2 * 60 = 140. Offset 28 holds 8 bits
                // per pixel.
                Assert.Equal(20 + 2 * (int)((30 * 4.72972972972973 - 20) / 2), BitConverter.ToInt32(image, 18));
                Assert.Equal(8, BitConverter.ToInt16(image, 28));
            }

            // With an empty reader file the tap gives no image, and the pen strokes that follow
            // must still produce an inked signature.
            File.WriteAllBytes(bmpPath, new byte[0]);
            using (var pad = Pad.Activated(script: "tap 6\nwait 700\ndown 120 100\nmove 150 150\nmove 180 100\nup\n", fingerprintBmp: bmpPath, options: Pad.Options("Fingerprint", "1")))
            {
                Assert.True(pad.Host.WaitFor("Signature"));
                Assert.True(Pad.InkPixels(pad.Host.LastSignature.ImageEncoding) > 0);
            }
        }

        [Fact]
        public void ShortKeyTaggedDataAndLoadRoundTrip()
        {
            var fingerprint = new Fingerprint();
            fingerprint.Bmp.LoadFromByteArray(ReaderBmp(4, 2));
            byte[] saved = fingerprint.Bmp.SaveToByteArray();

            var fold = new byte[7];
            // XOR-folds the saved bitmap into 7 bytes: byte i goes into slot i % 7. Its Base64
            // form must equal the short key.
            for (int i = 0; i < saved.Length; i++)
            {
                fold[i % 7] ^= saved[i];
            }
            Assert.Equal(Convert.ToBase64String(fold), fingerprint.GetShortKey());

            string data = fingerprint.GetRawSigData();
            Assert.StartsWith(Fingerprint.TagStr, data);
            // Everything after the tag is read back as ASCII and loaded, and the reloaded bitmap
            // must save to exactly the same bytes.
            byte[] ascii = Encoding.ASCII.GetBytes(data.Substring(Fingerprint.TagStr.Length));
            var loaded = new Fingerprint();
            loaded.Load(ref ascii);
            Assert.True(loaded.IsLoaded);
            Assert.Equal(saved, loaded.Bmp.SaveToByteArray());
        }
    }
}
