/*
 * Names an action to run and the string arguments to pass it, in a value type whose argument list
 * is a reference. Arrays and copied instances get their own list. The list constructor keeps the
 * caller's list, so later changes to that list show through this value. Equality compares the
 * name, then the arguments in order, treating a missing list and an empty one as the same.
 */
using System;
using System.Collections.Generic;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Contains the method name and arguments associated with DoAction().
    /// </summary>
    [Serializable]
    public struct DoAction
    {
        #region Construction
        /// <summary>
        /// Null gives an empty name and no argument list.
        /// </summary>
        public DoAction(DoAction? toClone)
        {
            if (null == toClone)
            {
                // Initialize to empty
                ActionName = string.Empty;
                ActionArguments = null;
            }
            else
            {
                var doActData = (DoAction)toClone;

                ActionName = doActData.ActionName;
                // Copies the list so the clone and its source can each change without affecting
                // the other; a null list stays null rather than becoming empty.
                ActionArguments = (null == doActData.ActionArguments) ?
                                    null : new List<String>(doActData.ActionArguments);
            }
        }

        /// <summary>
        /// Turns the array into a fresh list before chaining to the list constructor, so later
        /// writes to the array are not seen; a null array passes null.
        /// </summary>
        public DoAction(string actionName, string[] actionArguments) : this(actionName,
                                                                             (null == actionArguments) ? null : new List<string>(actionArguments))
        {
          // Nop
        }

        public DoAction(string actionName, List<string> actionArguments = null)
        {
            ActionName = actionName;
            // Keeps the caller's list itself, so the caller, this value and every plain struct
            // copy of it may all share one list.
            ActionArguments = actionArguments;
        }
        #endregion Construction

        #region Read/Write Properties
        /// <summary>
        /// Gets or sets the action name
        /// </summary>
        /// <value>
        /// The action
        /// </value>
        public string ActionName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets action arguments
        /// </summary>
        /// <value>
        /// The action arguments
        /// </value>
        public List<string> ActionArguments
        {
            // Equals treats null and empty as no arguments, but ToString prints them differently,
            // as null and [].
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
            if (!(obj is DoAction))
            {
                return false;
            }

            var info = (DoAction)obj;

            // Names are compared first with ordinal string equality, and a mismatch ends the
            // check.
            if (ActionName != info.ActionName)
            {
                return false;
            }

            // With no arguments on this side, the other side must also have none. ("Print", null)
            // equals ("Print", an empty list) but not ("Print", ["a"]).
            if ((null == ActionArguments) || (0 == ActionArguments.Count))
            {
                // Two method calls that take no arguments will be equal
                if ((null != info.ActionArguments) && (0 != info.ActionArguments.Count))
                {
                    return false;
                }

                return ActionName == info.ActionName;
            }

            // This side has at least one argument here, so a null or differently sized list on the
            // other side is unequal; ["a"] against ["a","b"] fails on the count.
            if ((null == info.ActionArguments) || (ActionArguments.Count != info.ActionArguments.Count))
            {
                return false;
            }

            // Order matters and each element is compared ordinally, so ["a","b"] and ["b","a"] are
            // unequal, and a null element equals only another null.
            for (var i = 0; i < ActionArguments.Count; i++)
            {
                if (ActionArguments[i] != info.ActionArguments[i])
                {
                    return false;
                }
            }

            return true;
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
            // Default value-type hash rather than one built from the name and arguments.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two DoAction structures are equal
        /// </summary>
        /// <param name="action1">DoAction structure to be compared</param>
        /// <param name="action2">DoAction structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (DoAction action1, DoAction action2)
        {
            return action1.Equals(action2);
        }

        /// <summary>
        /// Indicates whether the values of two DoAction structures differ
        /// </summary>
        /// <param name="action1">DoAction structure to be compared</param>
        /// <param name="action2">DoAction structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (DoAction action1, DoAction action2)
        {
            return !action1.Equals(action2);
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
            // Prints null for a missing list, [] for an empty one, and otherwise the arguments
            // joined by commas with no spaces, such as the type name followed by {Print, [a,b]}.
            return GetType()?.ToString() +
                "{" +
                ActionName + ", " +
                ((ActionArguments == null) ? "null" : ((0 == ActionArguments.Count) ? "[]" : "[" + string.Join(",", ActionArguments) + "]")) +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
