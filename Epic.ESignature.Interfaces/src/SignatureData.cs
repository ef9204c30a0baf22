/*
 * Carries the result of a captured signature as two strings, an image encoding and authentication
 * data, in a value type that can be copied and compared. The nullable copy constructor gives empty
 * strings for null, and the other constructor stores what it is given. Equality and ToString both
 * use exactly these two strings.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Contains all of the signature data à la GetSignatureData and provided to SignComplete()
    /// </summary>
    [Serializable]
    public struct SignatureData
    {
        #region Construction
        /// <summary>
        /// Null gives two empty strings, whereas default(SignatureData) holds two nulls, and Equals
        /// treats null and empty as different.
        /// </summary>
        public SignatureData(SignatureData? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                ImageEncoding = string.Empty;
                AuthenticationData = string.Empty;
            }
            else
            {
                var sigData = (SignatureData)toClone;

                // Strings are immutable, so copying the references gives a fully independent
                // value.
                ImageEncoding = sigData.ImageEncoding;
                AuthenticationData = sigData.AuthenticationData;
            }
        }

        /// <summary>
        /// imageEncoding has no fallback, so a null argument is stored as null. The empty-string
        /// default for authenticationData applies only when that argument is omitted.
        /// </summary>
        public SignatureData(string imageEncoding, string authenticationData = "")
        {
            ImageEncoding = imageEncoding;
            AuthenticationData = authenticationData;
        }
        #endregion Construction

        #region Read/Write Properties
        /// <summary>
        /// Gets or sets the ODG image
        /// </summary>
        /// <value>
        /// The ODG image
        /// </value>
        public string ImageEncoding
        {
            // Opaque to this type: nothing here parses or validates the encoding.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the authentication data
        /// </summary>
        /// <value>
        /// The authentication data
        /// </value>
        public string AuthenticationData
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
            // Any other type, including null or a boxed UserActionData, is unequal.
            if (!(obj is SignatureData))
            {
                return false;
            }

            var info = (SignatureData)obj;

            // Ordinal comparison of both strings; the same image with different authentication
            // data is unequal.
            return ((ImageEncoding == info.ImageEncoding) && (AuthenticationData == info.AuthenticationData));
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
            // Default value-type hash, not combined from the two compared strings.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two SignatureData structures are equal
        /// </summary>
        /// <param name="data1">SignatureData structure to be compared</param>
        /// <param name="data2">SignatureData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (SignatureData data1, SignatureData data2)
        {
            // UserActionData compares its nullable Data through the lifted form of this operator,
            // so changing this comparison changes that one too.
            return data1.Equals(data2);
        }

        /// <summary>
        /// Indicates whether the values of two SignatureData structures differ
        /// </summary>
        /// <param name="data1">SignatureData structure to be compared</param>
        /// <param name="data2">SignatureData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (SignatureData data1, SignatureData data2)
        {
            return !data1.Equals(data2);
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
            // Inlines both strings in full, so the output grows with the size of the encoded
            // image; a null copy prints the type name followed by {, }.
            return GetType()?.ToString() +
                "{" +
                ImageEncoding + ", " +
                AuthenticationData +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
