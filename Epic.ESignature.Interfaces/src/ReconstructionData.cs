/*
 * Holds the authentication data and the height and width of the image used to reconstruct a
 * signature, defaulting to 74 by 350. Copies go through the nullable copy constructor, and
 * equality compares all three values. Unlike SignatureData, it carries no image encoding.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Contains all of the reconstruction data à la RenderODG() and provided to ReconstructComplete()
    /// </summary>
    [Serializable]
    public struct ReconstructionData
    {
        #region Construction
        /// <summary>
        /// Null gives empty authentication data and a 74 by 350 size, matching the other
        /// constructor's defaults.
        /// </summary>
        public ReconstructionData(ReconstructionData? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                AuthenticationData = string.Empty;
                Height = 74;
                Width = 350;
            }
            else
            {
                var reconData = (ReconstructionData)toClone;

                AuthenticationData = reconData.AuthenticationData;
                Height = reconData.Height;
                Width = reconData.Width;
            }
        }

        /// <summary>
        /// Every parameter is optional, but new ReconstructionData() with no arguments does not
        /// call this constructor. The struct's implicit parameterless constructor is chosen
        /// instead, giving null data and a 0 by 0 size. Pass an argument such as "" or
        /// (ReconstructionData?)null to get the 74 by 350 defaults.
        /// </summary>
        public ReconstructionData(string authenticationData = "", int height = 74, int width = 350)
        {
            // Stored as given, so an explicit null argument stays null.
            AuthenticationData = authenticationData;
            Height = height;
            Width = width;
        }
        #endregion Construction

        #region Read/Write Properties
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

        /// <summary>
        /// Gets or sets the Height of the image used to reconstruct the image
        /// </summary>
        /// <value>
        /// Height of the image used to reconstruct the image
        /// </value>
        public int Height
        {
            // Not checked against anything; zero or negative values are stored as they are.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Width of the image used to reconstruct the image
        /// </summary>
        /// <value>
        /// Width of the image used to reconstruct the image
        /// </value>
        public int Width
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
            // Objects of any other type, including null, are unequal.
            if (!(obj is ReconstructionData))
            {
                return false;
            }

            var info = (ReconstructionData)obj;

            // All three values must match. The same authentication data at 74 by 350 and at 100 by
            // 350 is unequal, so a resized copy no longer equals its source.
            return ((AuthenticationData == info.AuthenticationData) &&
                (Height == info.Height) &&
                (Width == info.Width));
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
            // Default value-type hash rather than one built from the compared values.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two ReconstructionData structures are equal
        /// </summary>
        /// <param name="data1">ReconstructionData structure to be compared</param>
        /// <param name="data2">ReconstructionData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (ReconstructionData data1, ReconstructionData data2)
        {
            // Boxes both operands and defers to Equals(object).
            return data1.Equals(data2);
        }

        /// <summary>
        /// Indicates whether the values of two ReconstructionData structures differ
        /// </summary>
        /// <param name="data1">ReconstructionData structure to be compared</param>
        /// <param name="data2">ReconstructionData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (ReconstructionData data1, ReconstructionData data2)
        {
            // Exact negation of Equals, so == and != never both hold.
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
            // Prints authentication data, height and width in that order; a null copy gives the
            // type name followed by {, 74, 350}.
            return GetType()?.ToString() +
                "{" +
                AuthenticationData + ", " +
                Height.ToString() + ", " +
                Width.ToString() +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
