/*
 * Holds a device's name, display name, version and model text as a value type, with a copy
 * constructor, a field-by-field equality test and a readable dump for debugging. Both constructors
 * apply the same rule: an empty display name falls back to the device name, so two values built
 * from the same name compare equal. The == and != operators both route through Equals, so all
 * three always agree.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Information about device
    /// </summary>
    /// <remarks>
    /// DeviceInfo describes the specific name and characteristics of a device (e.g. the device implementation). This structure never changes over time.
    /// </remarks>
    [Serializable]
    public struct DeviceInfo
    {
        #region Construction
        /// <summary>
        /// Copy constructor that takes a nullable so callers can pass an existing value or null.
        /// Null yields all four strings empty. That is not the same as default(DeviceInfo), whose
        /// strings are null, so the two compare unequal under Equals.
        /// </summary>
        public DeviceInfo(DeviceInfo? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                Name = string.Empty;
                DisplayName = Name;
                VersionInfo = string.Empty;
                ModelInfo = string.Empty;
            }
            else
            {
                // The cast unwraps the nullable and cannot fail here, because the null case was
                // handled above.
                var deviceInfo = (DeviceInfo)toClone;

                Name = deviceInfo.Name;
                // The copy repairs an empty display name instead of copying it verbatim. For
                // example, a source with Name "Pad" and DisplayName "" produces a copy with
                // DisplayName "Pad", so the copy can differ from its source under Equals.
                DisplayName = string.IsNullOrEmpty(deviceInfo.DisplayName) ? Name : deviceInfo.DisplayName;
                VersionInfo = deviceInfo.VersionInfo;
                ModelInfo = deviceInfo.ModelInfo;
            }
        }
        public DeviceInfo(string name, string displayName = "", string versionInfo = "", string modelInfo = "")
        {
            Name = name;
            // A null or empty displayName falls back to name, so new DeviceInfo("Pad") has
            // DisplayName "Pad" and equals new DeviceInfo("Pad", "Pad"). Name itself is stored
            // unchecked, so a null name also gives a null display name.
            DisplayName = string.IsNullOrEmpty(displayName) ? name : displayName;
            VersionInfo = versionInfo;
            ModelInfo = modelInfo;
        }
        #endregion Construction

        #region Read/Write Properties
        /// <summary>
        /// Gets or sets the name of the device
        /// </summary>
        /// <value>
        /// The name of the device
        /// </value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device display name--e.g., if used to create submenu option
        /// </summary>
        /// <value>
        /// Device display name
        /// </value>
        public string DisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the device version information. This should be null or empty if it cannot be retrieved.
        /// </summary>
        public string VersionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets additional device information. This should be null or empty if it is not applicable to the device or cannot be retrieved.
        /// </summary>
        public string ModelInfo
        {
            get;
            set;
        }
        #endregion Read/Write Properties

        #region ==, != Operators and override Equals()
        /// <summary>
        /// Compares this object to the destination object
        /// </summary>
        /// <param name="obj">Destination object</param>
        /// <returns>
        /// True if this and other object reference the same infomation and false if they differ
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object ==, != and Equals()
        /// by casting &amp;info object with this
        /// </remarks>
        public override bool Equals(object obj)
        {
            // Any object that is not a DeviceInfo, including null and a boxed value of another
            // struct, is unequal.
            if (!(obj is DeviceInfo))
            {
                return false;
            }

            var info = (DeviceInfo)obj;

            // Ordinal, case-sensitive string comparison of all four fields, so "pad" and "Pad"
            // differ and null differs from empty.
            return ((Name == info.Name) &&
                (DisplayName == info.DisplayName) &&
                (VersionInfo == info.VersionInfo) &&
                (ModelInfo == info.ModelInfo));
        }

        /// <summary>
        /// Computes a hash code for the object
        /// </summary>
        /// <returns>
        /// A hash code for the object
        /// </returns>
        /// <remarks>
        /// GetHashCode() override is implemented to execute the default behavior
        /// </remarks>
        public override int GetHashCode()
        {
            // Uses the runtime's default value-type hash rather than combining the four strings
            // compared in Equals.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two DeviceInfo structures are equal
        /// </summary>
        /// <param name="info1">DeviceInfo structure to be compared</param>
        /// <param name="info2">DeviceInfo structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (DeviceInfo info1, DeviceInfo info2)
        {
            // Both operands are boxed into Equals(object), which does the actual comparison.
            return info1.Equals(info2);
        }

        /// <summary>
        /// Indicates whether the values of two DeviceInfo structures differ
        /// </summary>
        /// <param name="info1">DeviceInfo structure to be compared</param>
        /// <param name="info2">DeviceInfo structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (DeviceInfo info1, DeviceInfo info2)
        {
            return !info1.Equals(info2);
        }
        #endregion ==, !=

        #region override ToString() method allowing debugging
        /// <summary>
        /// Converts this object to a string
        /// </summary>
        /// <returns>
        /// A string representing this object
        /// </returns>
        /// <remarks>
        /// ToString() override is implemented to provide detailed debugging information
        /// </remarks>
        public override string ToString()
        {
            // Prints the full type name, then the four fields in declaration order; with empty
            // version and model this gives Epic.ESignature.Interfaces.DeviceInfo{Pad, Pad, , }.
            // Null fields print as nothing.
            return GetType()?.ToString() +
                "{" +
                Name + ", " +
                DisplayName + ", " +
                VersionInfo + ", " +
                ModelInfo +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
