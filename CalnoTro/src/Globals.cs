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
			// The word ends at whichever comes first, a space, a tab or a line break.
			int tabPos = text.IndexOf('\t');
			if (tabPos != -1 && tabPos < delimPos) {
				delimPos = tabPos;
			}
			int breakPos = text.IndexOf('\n');
			if (breakPos != -1 && breakPos < delimPos) {
				delimPos = breakPos;
			}
			string str = text.Substring(0, delimPos);

			// Skips exactly one space or tab after the word, and leaves a line break for the
			// caller; any further spaces are trimmed on the next call. For "ab  cd" this returns
			// "ab" and leaves " cd", for "ab\ncd" it returns "ab" and leaves "\ncd".
			text = delimPos < text.Length ? text.Substring(delimPos == breakPos ? delimPos : delimPos + 1) : "";
			return str;
		}
	}
}
