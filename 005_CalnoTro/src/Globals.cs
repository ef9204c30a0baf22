using System;
using System.Reflection;

namespace CalnoTro
{
	// -------------------------------------------------------------------------

	public static class Globals
	{
		// ---------------------------------------------------------------------
		public static bool PenIsDown;

		// ---------------------------------------------------------------------
		public static string VERSION_STRING() =>
			Assembly.GetExecutingAssembly().GetName().Version.ToString();


		// ---------------------------------------------------------------------
		public static string GrabNextWord(ref string text)
		{
			// A null text counts as empty, and only leading spaces are trimmed, not tabs.
			text = (text ?? "").TrimStart(' ');
			int delimPos = text.Length;
			int spacePos = text.IndexOf(' ');

			if (spacePos != -1) // if -1, it no space present
			{
				delimPos = spacePos;
			}
			// The word ends at whichever comes first, a space or a tab.
			int tabPos = text.IndexOf('\t');
			if (tabPos != -1 && tabPos < delimPos) {
				delimPos = tabPos;
			}
			string str = text.Substring(0, delimPos);

			// Skips exactly one delimiter after the word; any further spaces are trimmed on the
			// next call. For "ab  cd" this returns "ab" and leaves " cd".
			text = delimPos < text.Length ? text.Substring(delimPos + 1) : "";
			return str;
		}
	}
}
