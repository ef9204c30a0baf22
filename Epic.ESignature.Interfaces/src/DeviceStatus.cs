/*
 * Pairs a device's connection state with an optional DeviceException in a value type, so status
 * can be copied and compared as a unit. Constructors copy another status, take an existing
 * exception, or build a new DeviceException from a severity, a message and an optional inner
 * exception. Equality looks only at the connection state and at the exception's message and
 * severity. It never looks at the exception's inner exception or stack trace.
 */
using System;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// Device Status
    /// </summary>
    /// <remarks>
    /// DeviceStatus describes the connection state of a device and any exception it encountered.
    /// </remarks>
    [Serializable]
    public struct DeviceStatus
    {
        #region Construction
        /// <summary>
        /// Copy constructor; null gives NotConnected with no exception. DeviceException is a class,
        /// so the copy shares the same instance with its source, and changing ExceptionClass
        /// through one status shows in the other.
        /// </summary>
        public DeviceStatus(DeviceStatus? toClone)
        {
            if (null == toClone)
            {
                ConnectionState = ConnectionState.NotConnected;
                DeviceException = null;
            }
            else
            {
                var deviceStatus = (DeviceStatus)toClone;
                ConnectionState = deviceStatus.ConnectionState;
                DeviceException = deviceStatus.DeviceException;
            }
        }

        /// <summary>
        /// Keeps the connection state of toClone but discards its exception. The replacement is a
        /// new FATAL DeviceException with ex as its inner exception.
        /// </summary>
        public DeviceStatus(DeviceStatus toClone, Exception ex) : this(toClone)
        {
            // Because the wrapping constructor prefers ex's own trace, a thrown ex keeps its
            // original stack in the new exception.
            DeviceException = new DeviceException(ExceptionClass.FATAL, "Fatal exception encountered, see innerException for details", ex);
        }

        /// <summary>
        /// Stores the given exception by reference; null means no error.
        /// </summary>
        public DeviceStatus(ConnectionState connectionState, DeviceException deviceException = null)
        {
            ConnectionState = connectionState;
            DeviceException = deviceException;
        }

        /// <summary>
        /// Builds the exception here, so its captured trace starts at this constructor's caller
        /// once the DeviceStatus frame is filtered out.
        /// </summary>
        public DeviceStatus(ConnectionState connectionState, ExceptionClass exceptionClass, string message)
        {
            ConnectionState = connectionState;
            DeviceException = new DeviceException(exceptionClass, message);
        }

        public DeviceStatus(ConnectionState connectionState, ExceptionClass exceptionClass, string message, Exception innerException)
        {
            ConnectionState = connectionState;
            DeviceException = new DeviceException(exceptionClass, message, innerException);
        }
        #endregion

        #region Read/Write Properties

        /// <summary>
        /// Set by the constructors or directly; nothing ties it to whether an exception is present.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get;
            set;
        }

        public DeviceException DeviceException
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
            if (!(obj is DeviceStatus))
            {
                return false;
            }

            var info = (DeviceStatus)obj;
            // Connection state is checked first, so statuses in different states are unequal
            // regardless of their exceptions.
            if (ConnectionState != info.ConnectionState)
            {
                return false;
            }

            // Two statuses in the same state with no exception are equal. If exactly one side has
            // an exception, they are unequal.
            if (DeviceException == null && info.DeviceException == null)
            {
                return true;
            }
            else if ((DeviceException != null && info.DeviceException == null) || (DeviceException == null && info.DeviceException != null))
            {
                return false;
            }

            // Both exceptions are non-null here. Two Connected statuses that each hold FATAL
            // "Timeout" but have different inner exceptions are equal; the same message at another
            // severity is not.
            return (DeviceException?.Message == info.DeviceException?.Message) &&
                (DeviceException?.ExceptionClass == info.DeviceException?.ExceptionClass);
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
            // Default value-type hash, not built from the fields that Equals compares.
            return base.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the values of two DeviceStatus structures are equal
        /// </summary>
        /// <param name="status1">DeviceStatus structure to be compared</param>
        /// <param name="status2">DeviceStatus structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures have the same data and false if they differ.
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator == (DeviceStatus status1, DeviceStatus status2)
        {
            return status1.Equals(status2);
        }

        /// <summary>
        /// Indicates whether the values of two DeviceStatus structures differ
        /// </summary>
        /// <param name="status1">DeviceStatus structure to be compared</param>
        /// <param name="status2">DeviceStatus structure to be compared with the first one</param>
        /// <returns>
        /// True if the structures don't have the same data and false if they do
        /// </returns>
        /// <remarks>
        /// Uses the current to be compared object Equals()
        /// </remarks>
        public static bool operator != (DeviceStatus status1, DeviceStatus status2)
        {
            return !status1.Equals(status2);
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
            // Prints the state, then either the exception's own ToString or the word null; a null
            // copy gives the type name followed by {NotConnected, null}.
            return GetType()?.ToString() +
                "{" +
                ConnectionState.ToString() + ", " +
                (DeviceException == null ? "null" : DeviceException.ToString()) +
                "}";
        }
        #endregion override ToString() method allowing debugging
    }
}
