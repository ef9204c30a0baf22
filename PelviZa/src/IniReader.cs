/// Ini file Reader
///-----------------------------------------------
using System.Runtime.InteropServices;

namespace PelviZa
{
    /// <summary>
    /// This is a convenient class for reading values from ini files.
    /// </summary>
    public sealed class IniReader
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)] char[] lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Get private profile string across all 32/64 bit Windows versions.
        /// </summary>
        public static string GetPrivateProfileString(string fileName, string sectionName, string keyName, string i_Default)
        {
            char[] buffer = new char[256];

            while (true)
            {
                var result = IniReader.GetPrivateProfileString(sectionName, keyName, i_Default, buffer, buffer.Length, fileName);
                if (result == 0) return i_Default;

                // Check if a single keyvalue was requested. This means that result has returned KEY=value.
                if (sectionName != null && keyName != null)
                {
                    if (result == buffer.Length - 1)
                        buffer = new char[buffer.Length * 2];
                    else
                        return new string(buffer, 0, result);
                }
                else if (result == buffer.Length - 2)
                {
                    buffer = new char[buffer.Length * 2];
                }
                else return new string(buffer, 0, result - 1);
            }
        }
    }
}
