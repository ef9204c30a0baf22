/*
 * Holds program settings as static properties that start at built-in defaults. On first access to
 * Option, the static constructor runs LoadAll once, and LoadAll replaces each default with the
 * value RegistryVars returns for the named entry. Each current default is passed into that call.
 * The setters are private, so the values stay fixed for the rest of the process after loading.
 * RegKey has to be set before the first read because every call uses it.
 */
using PelviZa;

namespace CalnoTro
{
	public static class Option
	{
		public static AcceptEnableLogic Accept { get; private set; } = AcceptEnableLogic.CURRENT;
		/// <summary>
		/// Target width-to-height ratio that Fingerprint.WriteImg and GetRawSigImage pad images to.
		/// </summary>
		public static double AspectRatio { get; private set; } = 4.72972972972973;
		public static short Border { get; private set; } = 10;
		/// <summary>
		/// When false, a new Fingerprint creates no capture device and ReaderIsConnected is false.
		/// </summary>
		public static bool Fingerprint { get; private set; } = false;
		public static bool HideCapWin { get; private set; } = true;
		public static bool LcdOk { get; private set; } = false;
		public static bool LcdClear { get; private set; } = false;
		public static bool LcdPreviousNext { get; private set; } = false;
		public static bool LcdSigLine { get; private set; } = false;
		public static bool LogEnabled { get; private set; } = false;
		/// <summary>
		/// Path with no drive letter.
		/// </summary>
		public static string LogFilePath { get; private set; } = "\\Topaz\\Temp\\";
		public static short PenWidth { get; private set; } = 10;
		public static short TabletComPort2 { get; private set; } = 0;
		public static string TabletModel2 { get; private set; } = "E";
		public static short TabletType2 { get; private set; } = -1;
		public static bool TopWin { get; private set; } = false;
		public static bool Zoom { get; private set; } = false;

		static Option()
		{
			LoadAll();
		}

		private static void LoadAll()
		{
			// These defaults will be used if we don't have any of these options in the registry
			RegistryVars.RegKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Topaz\\SigToolEHDPad\\Properties";
			// The enum goes through the generic reader and is cast back, so the stored value has
			// to match an AcceptEnableLogic member.
			Accept = (AcceptEnableLogic)RegistryVars.UpdateRegistryEnum("Accept", Accept);
			AspectRatio = RegistryVars.UpdateRegistryDouble("AspectRatio", AspectRatio);
			Border = RegistryVars.UpdateRegistryInt16("Border", Border);
			Fingerprint = RegistryVars.UpdateRegistryBool("Fingerprint", Fingerprint);
			HideCapWin = RegistryVars.UpdateRegistryBool("HideCapWin", HideCapWin);
			// Use the separate (than using Globals) in-memory option vars to control the LCD buttons.
			LcdOk = RegistryVars.UpdateRegistryBool("LCDOK", LcdOk);
			// Several entry names differ from the property names, such as LCDCLR for LcdClear, so
			// renaming a property leaves the stored name unchanged.
			LcdClear = RegistryVars.UpdateRegistryBool("LCDCLR", LcdClear);
			LcdPreviousNext = RegistryVars.UpdateRegistryBool("LCDPREVNEXT", LcdPreviousNext);
			LcdSigLine = RegistryVars.UpdateRegistryBool("LCDSigLine", LcdSigLine);
			LogEnabled = RegistryVars.UpdateRegistryBool("LogEnabled", LogEnabled);
			LogFilePath = RegistryVars.UpdateRegistryString("LogFilePath", LogFilePath);
			PenWidth = RegistryVars.UpdateRegistryInt16("PenWidth", PenWidth);
			TabletComPort2 = RegistryVars.UpdateRegistryInt16("TabletComPort2", TabletComPort2);
			TabletModel2 = RegistryVars.UpdateRegistryString("TabletModel2", TabletModel2);
			TabletType2 = RegistryVars.UpdateRegistryInt16("TabletType2", TabletType2);
			TopWin = RegistryVars.UpdateRegistryBool("TopWin", TopWin);
			Zoom = RegistryVars.UpdateRegistryBool("Zoom", Zoom);
		}
	}
}
