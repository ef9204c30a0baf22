/*
 * Describes the signature field a device shows: whether its next and previous buttons are enabled,
 * its height and width, and the text the signer must sign. As a value type it is copied whenever
 * it is passed, and passing null to the copy constructor yields the standard empty field. Equality
 * compares all five values, and ToString lists them in declaration order for debugging.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Information about signature field
    /// </summary>
    /// <remarks>
    /// SignatureFieldInfo describes the signature field shown on a device (button states, size and text).
    /// </remarks>
    [Serializable]
    public struct SignatureFieldInfo
    {
        #region Construction
        /// <summary>
        /// Passing null produces both buttons disabled, a 74 by 350 field and empty text.
        /// default(SignatureFieldInfo) instead has a 0 by 0 field and null text, so the two are
        /// unequal.
        /// </summary>
        public SignatureFieldInfo(SignatureFieldInfo? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                NextEnabled = false;
                PreviousEnabled = false;
                // These 74 and 350 values are the same defaults ReconstructionData uses, so a
                // field and its reconstruction data start out the same size.
                Height = 74;
                Width = 350;
                DeviceText = string.Empty;
            }
            else
            {
                var sigFieldInfo = (SignatureFieldInfo)toClone;

                NextEnabled = sigFieldInfo.NextEnabled;
                PreviousEnabled = sigFieldInfo.PreviousEnabled;
                Height = sigFieldInfo.Height;
                Width = sigFieldInfo.Width;
                DeviceText = sigFieldInfo.DeviceText;
            }
        }

        /// <summary>
        /// Nothing is validated: any int is stored, including zero or negative sizes. deviceText
        /// may be null, which Equals treats as different from empty.
        /// </summary>
        public SignatureFieldInfo(bool nextEnabled, bool previousEnabled, int height, int width, string deviceText = "")
        {
            NextEnabled = nextEnabled;
            PreviousEnabled = previousEnabled;
            Height = height;
            Width = width;
            DeviceText = deviceText;
        }
        #endregion Construction

        #region Read/Write Properties
        /// <summary>
        /// Gets or sets whether the next button is enabled.
        /// </summary>
        /// <value>
        /// Whether the next button is enabled
        /// </value>
        public bool NextEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the previous button is enabled.
        /// </summary>
        /// <value>
        /// Whether the previous button is enabled
        /// </value>
        public bool PreviousEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets height of the signature field
        /// </summary>
        public int Height
        {
            // Height and Width are independent; nothing here keeps them positive or in proportion.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets width of the signature field
        /// </summary>
        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets device text the user must sign.
        /// </summary>
        public string DeviceText
        {
            // Compared with ordinal string equality in Equals, so a change in case or whitespace
            // makes two fields differ.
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
            // Objects of any other type, including null, are unequal.
            if (!(obj is SignatureFieldInfo))
            {
                return false;
            }

            var info = (SignatureFieldInfo)obj;

            // All five values must match; two 74 by 350 fields with the same text still differ if
            // only NextEnabled differs.
            return ((NextEnabled == info.NextEnabled) &&
                (PreviousEnabled == info.PreviousEnabled) &&
                (Height == info.Height) &&
                (Width == info.Width) &&
                (DeviceText == info.DeviceText));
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
            // Default value-type hash rather than one combined from the five compared values.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two SigFieldInfo structures are equal
        /// </summary>
        /// <param name="info1">SigFieldInfo structure to be compared</param>
        /// <param name="info2">SigFieldInfo structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (SignatureFieldInfo info1, SignatureFieldInfo info2)
        {
            // Boxes both operands and defers to Equals(object).
            return info1.Equals(info2);
        }

        /// <summary>
        /// Indicates whether the values of two SigFieldInfo structures differ
        /// </summary>
        /// <param name="info1">SigFieldInfo structure to be compared</param>
        /// <param name="info2">SigFieldInfo structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (SignatureFieldInfo info1, SignatureFieldInfo info2)
        {
            // Exact negation of Equals, so == and != never both hold.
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
            // Booleans print as True or False; a null copy prints the type name followed by
            // {False, False, 74, 350, } with the empty text last.
            return GetType()?.ToString() +
                "{" +
                NextEnabled.ToString() + ", " +
                PreviousEnabled.ToString() + ", " +
                Height.ToString() + ", " +
                Width.ToString() + ", " +
                DeviceText +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
