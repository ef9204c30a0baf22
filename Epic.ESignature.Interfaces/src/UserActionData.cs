/*
 * Pairs a user action with optional SignatureData in a value type. The main constructor copies any
 * given signature data through SignatureData's copy constructor, and the nullable copy constructor
 * falls back to ClearAndStayActive with no data when given null. Equality compares the action,
 * then the data, using SignatureData's own == operator when both sides have data.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Contains the action and associated data (i.e. SignatureData in ButtonSign) associated with the user action
    /// </summary>
    [Serializable]
    public struct UserActionData
    {
        #region Construction
        /// <summary>
        /// Passing null selects ClearAndStayActive with no signature data; a non-null source has
        /// both its values copied.
        /// </summary>
        public UserActionData(UserActionData? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                Action = UserAction.ClearAndStayActive;
                Data = null;
            }
            else
            {
                var userActionData = (UserActionData)toClone;

                Action = userActionData.Action;
                // Data is a nullable struct whose strings are immutable, so assigning it copies
                // the value and shares nothing mutable with the source.
                Data = userActionData.Data;
            }
        }

        public UserActionData(UserAction action, SignatureData? data = null)
        {
            Action = action;
            // When data has a value, it goes through SignatureData's copy constructor and is
            // stored as a fresh value. Null stays null, so an action without a signature has no
            // Data.
            Data = (null == data) ? data : new SignatureData(data);
        }
        #endregion Construction

        #region Read/Write Properties
        /// <summary>
        /// Gets or sets the user action
        /// </summary>
        /// <value>
        /// The user action
        /// </value>
        public UserAction Action
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the associated data from that action
        /// </summary>
        /// <value>
        /// The associated data from that action
        /// </value>
        public SignatureData? Data
        {
            // Null means the action carried no signature; a value holding empty strings is a
            // different, non-null state.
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
            // Anything that is not a UserActionData, including null, is unequal.
            if (!(obj is UserActionData))
            {
                return false;
            }

            var info = (UserActionData)obj;

            // This uses the lifted form of SignatureData's ==: both null is equal, one null is
            // unequal, and otherwise both strings are compared. The same action with Data null and
            // with an empty SignatureData is therefore unequal.
            return (Action == info.Action) && (Data == info.Data);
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
            // Default value-type hash, not derived from Action and Data.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two UserActionData structures are equal
        /// </summary>
        /// <param name="data1">UserActionData structure to be compared</param>
        /// <param name="data2">UserActionData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (UserActionData data1, UserActionData data2)
        {
            return data1.Equals(data2);
        }

        /// <summary>
        /// Indicates whether the values of two UserActionData structures differ
        /// </summary>
        /// <param name="data1">UserActionData structure to be compared</param>
        /// <param name="data2">UserActionData structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (UserActionData data1, UserActionData data2)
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
            // Prints the action, then either the word null or the signature data's own dump; a
            // null copy gives the type name followed by {ClearAndStayActive, null}.
            return GetType()?.ToString() +
                "{" +
                Action.ToString() + ", " +
                (Data == null ? "null" : Data.ToString()) +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
