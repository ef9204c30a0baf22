/*
 * Holds one fingerprint image in a BITMAP and produces several outputs from it: a tagged Base64
 * string, a text file holding that string, a 7-byte XOR digest, or an image padded with white to a
 * set aspect ratio. The image comes either from the capture device, through Capture, or from
 * Base64 text, through Load. The device object exists only when Option.Fingerprint was set at
 * construction. Capture and the window-positioning methods use it directly, while
 * ReaderIsConnected reports false when it is missing.
 */
using System;
using System.IO;
using System.Text;
using PelviZa;

namespace CalnoTro
{
	public class Fingerprint
	{
		/// <summary>
		/// Prefix placed before the Base64 image by GetRawSigData and SaveSigData, so stored text
		/// marks itself as fingerprint data.
		/// </summary>
		public const string TagStr = "FINGERPRINT|";

		/// <summary>
		/// Capture window size in pixels. CenterCaptureWindowAt subtracts half of each (integer
		/// division) from the centre point, so centre (500,400) gives top-left (370,194).
		/// </summary>
		private const short FP_WIDTH = 261;
		private const short FP_HEIGHT = 413;

		private readonly SigIDpActiveX.SigIDp _sigIDp;


		public BITMAP Bmp { get; } = new BITMAP();


		public Fingerprint()
		{
			if (Option.Fingerprint && _sigIDp == null) {
				_sigIDp = new SigIDpActiveX.SigIDp();
			}
			Bmp = new BITMAP();
		}


		public bool IsLoaded
		{
			get { return Bmp.IsLoaded; }
		}

		internal bool ReaderIsConnected
		{
			get { return _sigIDp != null && _sigIDp.ConnectQuery(); }
		}

		public string BmpToString
		{
			get
			{
				if (Bmp == null) {
					return "";
				}
				return Bmp.ToString();
			}
		}


		public void Clear()
		{
			Bmp.Clear();
		}


		internal bool Capture()
		{
			// A null or empty buffer means nothing was captured; Capture then returns false and
			// leaves Bmp unchanged.
			var arrBmp = (byte[])_sigIDp.GetBmpBufferBytes();
			if ((arrBmp != null) && (arrBmp.Length > 0)) {
				Bmp.LoadFromByteArray(arrBmp);

				// use this to create BMP8 - SaveToFile(filename) will make it a BMP32 - which could create an errroneous reading.
				Bmp.SaveToFile(@"c:\Topaz\Temp\fpBMP32.bmp");
				// The gray conversion runs after the first save, so the first file holds the image
				// as loaded and the second the gray version.
				Bmp.ConvertTo8BitGray();
				Bmp.SaveToFile(@"c:\Topaz\Temp\fpBMP8.bmp");
				Log.Msg(F.L(), "FingerprintCapture");
				return true;
			}
			return false;
		}

		public void Load(ref byte[] fingerprintBmpArray)
		{
			// The input is ASCII Base64 text, not bitmap bytes, so it is decoded twice; malformed
			// Base64 throws FormatException.
			byte[] byteArray = Convert.FromBase64String(Encoding.ASCII.GetString(fingerprintBmpArray));
			Bmp.LoadFromByteArray(byteArray);
		}

		public void WriteImg(string filename)
		{
			var centeredBmp = new BITMAP();
			byte[] bmp = Bmp.SaveToByteArray();
			centeredBmp.LoadFromByteArray(bmp);
			// Half the extra width needed for width/height to reach Option.AspectRatio, e.g.
			// height 100, ratio 4.7, width 200 gives (470 - 200) / 2 = 135.
			var horzFrame = (short)((Bmp.Height * Option.AspectRatio - Bmp.Width) / 2.0);
			centeredBmp.AddFrame(BITMAP.WHITE, horzFrame, 0);
			centeredBmp.SaveToFile(filename);
		}

		public string GetShortKey()
		{
			// Byte i of the serialized bitmap is XORed into key[i % 7], so bytes 0, 7, 14 and so
			// on fold into key[0]; the 7 bytes encode to 12 Base64 characters.
			var key = new byte[7];
			byte[] bmp = Bmp.SaveToByteArray();

			int I;
			for (I = 0; I < bmp.Length; I++) {
				int pos = I % key.Length;
				key[pos] = (byte)(key[pos] ^ bmp[I]);
			}
			string str = Convert.ToBase64String(key);
			Log.Msg(F.L(), "FingerprintGetShortKey:'{0}'", str);

			return str;
		}

		public string GetRawSigData()
		{
			return TagStr + Convert.ToBase64String(Bmp.SaveToByteArray());
		}


		public string GetRawSigImage()
		{
			var centeredBmp = new BITMAP();
			centeredBmp.LoadFromByteArray(Bmp.SaveToByteArray());
			// Same centring as WriteImg, returned as Base64 instead of written to a file.
			var horzFrame = (short)((Bmp.Height * Option.AspectRatio - Bmp.Width) / 2.0);
			centeredBmp.AddFrame(BITMAP.WHITE, horzFrame, 0);
			return Convert.ToBase64String(centeredBmp.SaveToByteArray());
		}


		public bool SaveSigData(string sigPath)
		{
			Log.Msg(F.L(), "  ><FingerprintSaveSigData('{0}')", sigPath);

			var rawText = TagStr + Convert.ToBase64String(Bmp.SaveToByteArray());
			File.WriteAllText(sigPath, rawText);
			return true;
		}

		internal void CenterCaptureWindowAt(int x, int y)
		{
			// Mode 1 makes the following SetWindowPos coordinates absolute.
			_sigIDp.SetWindowPosMode(1 /* SPM_ABSOLUTE */);
			_sigIDp.SetWindowPos(x - FP_WIDTH / 2, y - FP_HEIGHT / 2);
		}

		internal void CenterCaptureWindowOnScreen()
		{
			_sigIDp.SetWindowPosMode(2 /* SPM_CENTER_ON_SCREEN */);
		}

		internal void CenterCaptureWindowAt(System.Drawing.Rectangle rect)
		{
			CenterCaptureWindowAt(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
		}
	}
}
