/* RawByteArray.cs - Translate a Structure into a Byte Array
 * ---------------------------------------------------------
 * Marshal.Copy cannot take an Int array for Int->byte[],
 * but this implementation works for byte[]->struct, which is by far the more useful function
 * at least for vision processing. 
 * The UDPLIB and all of our programs make heavy
 * use of Byte Arrays.  This is fine, but we have a
 * serious problem as soon as we broadcast builtin C# values
 * or Structures rather than an array of bytes.  We are not
 * going to receive an array of bytes, but rather a structure
 * which cannot be serialised in any Object Oriented fashion.
 */

using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace PelviZa
{
    // All done as one structure to simplify the services used here. 
    #region UDP transmission and reception code not matching serialization
    
    public class RawByteArray
    {
        public static byte[] FromStruct(Object obj)
        {
            int rawsize = Marshal.SizeOf(obj);
            byte[] rawdatas = new byte[rawsize];
            IntPtr handle = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(obj, handle, false);
            Marshal.Copy(handle, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(handle);
            return rawdatas;
        }

        // prefered method, works with both 32 bit and 64 bit systes.
        public static object ToStruct(Byte[] byteArray, Type structType)
        {
            int size = Marshal.SizeOf(structType);
            IntPtr handle = Marshal.AllocHGlobal(size);
            object structObject;
            try
            {
                Marshal.Copy(byteArray, 0, handle, size);
                structObject = Marshal.PtrToStructure(
                                          handle,
                                          structType);
            }
            finally
            {
                Marshal.FreeHGlobal(handle);
            }

            return structObject;
        }
    }
    #endregion

    #region Registry and .config file code.
    /// <summary>
    /// Because I often need to establish vars in C# based on values
    /// in the Registry, these methods read and write
    /// what I called RegistryVars.
    /// Values are written back as strings or DWords, so the Microsoft registry
    /// can be edited by hand as well.
    /// </summary>
    public static class RegistryVars
    {
        // many of the functions here are useful independent
        // of whatever app, registry, etc., is in use.
        public static bool IsAdministrator()
        {
            return (new System.Security.Principal.WindowsPrincipal
            (System.Security.Principal.WindowsIdentity.GetCurrent()))
                    .IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// fully qualified name 
        /// </summary>
        static string s_RegKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Company\Program";

        public static string RegKey { get => s_RegKeyName; set => s_RegKeyName = value; }

        /// <summary>
        /// General purpose registry variable writer function that uses the 
        /// microsoft registry.
        /// the registry value kind is chosen from the type of val.
        /// </summary>
        public static void WriteRegistry<T>(string name, T val)
        {
            Microsoft.Win32.RegistryValueKind regValType;

            if (typeof(T) == typeof(System.Boolean)
                || typeof(T) == typeof(double) || typeof(T) == typeof(float))
                regValType = Microsoft.Win32.RegistryValueKind.String;
            else if (typeof(T) == typeof(sbyte) || typeof(T) == typeof(byte)
                || typeof(T) == typeof(short) || typeof(T) == typeof(ushort)
                || typeof(T) == typeof(short) || typeof(T) == typeof(int)
                || typeof(T) == typeof(ushort) || typeof(T) == typeof(uint)
                // Int32, UInt32
                )
                regValType = Microsoft.Win32.RegistryValueKind.DWord;
            else if (typeof(T) == typeof(long))
                regValType = Microsoft.Win32.RegistryValueKind.QWord;
            else if (typeof(T) == typeof(string))
                regValType = Microsoft.Win32.RegistryValueKind.String;
            else
                regValType = Microsoft.Win32.RegistryValueKind.Unknown;

            Microsoft.Win32.Registry.SetValue(RegKey, name, val, regValType);
        }

        public static Enum UpdateRegistryEnum(string name, Enum val)
        {
            try
            {
                var sVal = (string)(Microsoft.Win32.Registry.GetValue(RegKey, name, val.ToString()));
                val = (Enum)Enum.Parse(val.GetType(), sVal);
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                            RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            catch (ArgumentNullException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                            RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            return val;
        }

        public static UInt16 UpdateRegistryUInt16(string name, UInt16 val)
        {
            try
            {
                val = UInt16.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                            RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return val;
        }

        public static Int16 UpdateRegistryInt16(string name, Int16 val)
        {
            try
            {
                val = Int16.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return val;
        }


        public static UInt32 UpdateRegistryUInt32(string name, UInt32 val)
        {
            try
            {
                val = UInt32.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return val;
        }
        public static Int32 UpdateRegistryInt32(string name, Int32 val)
        {
            try
            {
                val = Int32.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val, Microsoft.Win32.RegistryValueKind.DWord);
            }

            return val;
        }

        public static string UpdateRegistryString(string name, string val)
        {
            try
            {
                val = Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString();
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val, Microsoft.Win32.RegistryValueKind.String);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val, Microsoft.Win32.RegistryValueKind.String);
            }

            return val;
        }

        /// <summary>
        /// use this method to translate a string to a bool, 
        /// not the Boolean.ToBoolean, cause Microsoft misses 0 and 1 as values.            .
        /// </summary>
        /// <param name="str">converts a string to a bool</param>
        /// <param name="bDefault">for null values or empty strings, returns default</param>
        public static bool StringToBool(string str, bool bDefault)
        {
            string[] FalseNames = new string[] { "0", "off", "no" };
            if (String.IsNullOrEmpty(str))
                return bDefault;
            if (FalseNames.Contains(str, StringComparer.InvariantCultureIgnoreCase))
                return false;
            Boolean val;
            if (!Boolean.TryParse(str, out val))
                val = true; // if we didn't match "0","off",  and is not true or false return true. 
            return val;
        }
        public static bool UpdateRegistryBool(string name, bool val)
        {
            try
            {
                val = StringToBool(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString(), val);
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    // set to 0/1, not false true. 
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val ? "1" : "0", Microsoft.Win32.RegistryValueKind.String);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }

            return val;
        }

        public static double UpdateRegistryDouble(string name, double val)
        {
            try
            {
                val = double.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val.ToString(), Microsoft.Win32.RegistryValueKind.String);
            }
            return val;
        }
        public static float UpdateRegistryFloat(string name, float val)
        {
            try
            {
                val = float.Parse(Microsoft.Win32.Registry.GetValue(RegKey, name, val).ToString());
                // only update the registry if we are adminsitrator. 
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                                RegKey, name, val, Microsoft.Win32.RegistryValueKind.String);
            }
            catch (NullReferenceException)
            {
                if (IsAdministrator())
                    Microsoft.Win32.Registry.SetValue(
                      RegKey, name, val, Microsoft.Win32.RegistryValueKind.String);
            }
            return val;
        }
    }
    #endregion
}
