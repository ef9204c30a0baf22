/*
 * Defines the exception type that device code reports, carrying a severity class and a stack trace
 * string captured when the object is built rather than when it is thrown. Every constructor
 * without an explicit class defaults to FATAL. Each public constructor records the trace from the
 * exception's own StackTrace, which is null until it is thrown, or else from the current call
 * stack with its leading plumbing frames stripped. The severity and captured trace survive binary
 * serialization: GetObjectData writes them under two keys, and the private constructor reads them
 * back under the same keys.
 */
using System;
using System.Runtime.Serialization;

namespace Epic.ESignature.Interfaces
{
    /// <summary>
    /// An exception object that will be passed back to the Device on an exception with additional fields populated
    /// </summary>
    /// <remarks>
    /// In addition to the three Exception constructors, a DeviceException object also takes a 
    /// DeviceException+ExceptionClass
    /// </remarks>
    [Serializable]
    public sealed class DeviceException : Exception
    {
        #region DeviceException Constructors
        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <remarks>
        /// Constructs a DeviceException object and initilizes it with default values (suitable for serialization)
        /// </remarks>
        public DeviceException() : this(ExceptionClass.FATAL)
        {
        }

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="message">String containing exception message or error condition</param>
        /// <remarks>
        /// Constructs a DeviceException object and initilizes it with default values (suitable for most exceptions)
        /// </remarks>
        public DeviceException(string message) : this(ExceptionClass.FATAL, message)
        {
        }

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="message">String containing exception message or error condition</param>
        /// <param name="inner">Exception based class that caused this exception</param>
        /// <remarks>
        /// Constructs a DeviceException object and initilizes it with default values (suitable for most exceptions)
        /// </remarks>
        public DeviceException(string message, Exception inner) : this(ExceptionClass.FATAL, message, inner)
        {
        }
        #endregion

        #region Serializable Constructors

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="serializationInfo">SerializationInfo that contains data needed to deserialize the object state</param>
        /// <param name="streamingContext">>StreamingContext that contains data for serialization and deserialization on destination</param>
        /// <remarks>
        /// Constructs a DeviceException object to support serialization scenario where [Serializable]
        /// attribute is declared and
        ///   <code>public class DeviceException : Exception, ISerializable</code>
        /// </remarks>
        private DeviceException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // This is for serialization/deserialization support
            ExceptionClass = (ExceptionClass)serializationInfo.GetValue("ExceptionClass", typeof(ExceptionClass));
            // Reads back the keys written in GetObjectData. Renaming either key on only one side
            // makes deserialization throw for the missing entry.
            StackTraceStringOverride = serializationInfo.GetString("StackTraceStringOverride");
        }

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="exceptionClass">Severity of the exception</param>
        /// <remarks>
        /// Constructs a DeviceException object to support serialization scenario where [Serializable]
        /// attribute is declared and
        ///   <code>public class DeviceException : Exception, ISerializable</code>
        /// </remarks>
        public DeviceException(ExceptionClass exceptionClass) : base()
        {
            // This is for serialization/deserialization support
            ExceptionClass = exceptionClass;
            // StackTrace is null on an exception that has not been thrown, so at construction this
            // normally falls to Environment.StackTrace. That trace is filtered so the first
            // remaining frame is the code that created the exception or the DeviceStatus.
            StackTraceStringOverride = StackTrace ?? FilterOutUnneededLines(Environment.StackTrace);
        }

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="exceptionClass">Severity of the exception</param>
        /// <param name="message">String containing exception message or error condition</param>
        /// <remarks>
        /// Constructs a DeviceException object to support serialization scenario where [Serializable]
        /// attribute is declared and
        ///   <code>public class DeviceException : Exception, ISerializable</code>
        /// </remarks>
        public DeviceException(ExceptionClass exceptionClass, string message) : base(message)
        {
            // This is for serialization/deserialization support
            ExceptionClass = exceptionClass;
            // Same trace capture as the severity-only constructor; the message goes to the base
            // Exception.
            StackTraceStringOverride = StackTrace ?? FilterOutUnneededLines(Environment.StackTrace);
        }

        /// <summary>
        /// Constructor for DeviceException
        /// </summary>
        /// <param name="exceptionClass">Severity of the exception</param>
        /// <param name="message">String containing exception message or error condition</param>
        /// <param name="innerException">Exception based class that caused this exception</param>
        /// <remarks>
        /// Constructs a DeviceException object to support serialization scenario where [Serializable]
        /// attribute is declared and
        ///   <code>public class DeviceException : Exception, ISerializable</code>
        /// </remarks>
        public DeviceException(ExceptionClass exceptionClass, string message, Exception innerException) : base(message, innerException)
        {
            // This is for serialization/deserialization support
            ExceptionClass = exceptionClass;
            // Prefers the inner exception's trace when it has been thrown, so a wrapped failure
            // keeps the stack of where it actually failed rather than where it was wrapped. Only
            // when neither exception has a trace is the current stack filtered and used.
            StackTraceStringOverride = StackTrace ?? innerException?.StackTrace ?? FilterOutUnneededLines(Environment.StackTrace);
        }
        #endregion

        /// <summary>
        /// Gets or sets the exception severity level of this exception.
        /// </summary>
        /// <value>
        /// Severity of this exception class instance
        /// </value>
        /// <remarks>
        /// Indicates the severity of an exception from fatal to just an FYI before continuing.
        /// Usually specific to the implementation of a Device.
        /// </remarks>
        public ExceptionClass ExceptionClass
        {
            // Has a public setter, so the severity can change after construction. GetObjectData
            // writes whatever value it holds at that moment.
            get;
            set;
        }

        /// <summary>
        /// Gets the stack trace string captured when this exception was constructed.
        /// </summary>
        /// <remarks>
        /// Also used internally (such as in serialization).
        /// </remarks>
        internal string StackTraceStringOverride
        {
            // Get-only, so it is fixed by whichever constructor ran. Internal visibility keeps it
            // usable only within this assembly.
            get;
        }

        #region Serializable support
        /// <summary>
        /// Implements the ISerializable interface and populates the SerializationInfo with the data needed
        /// to serialize the current DeviceException object.
        /// </summary>
        /// <value>
        /// Nothing.
        /// </value>
        /// <remarks>
        /// Implements the ISerializable interface and returns the data needed to serialize the current DeviceException
        /// instance
        /// </remarks>
        public override void GetObjectData(SerializationInfo serializationInfo,
                                           StreamingContext streamingContext)
        {
            // Checked before any AddValue, so a null argument fails with ArgumentNullException
            // rather than a NullReferenceException.
            if (serializationInfo == null)
            {
                throw new ArgumentNullException("serializationInfo");
            }

            // Add deserializers for this class' properties, etc.
            serializationInfo.AddValue("ExceptionClass", ExceptionClass);
            // Both keys must match the ones read in the deserialization constructor; the base
            // class then adds its own entries.
            serializationInfo.AddValue("StackTraceStringOverride", StackTraceStringOverride);

            // Call base to add our base stuff
            base.GetObjectData(serializationInfo, streamingContext);
        }
        #endregion

        /// <summary>
        /// Returns a copy of the given stacktrace string but with all the DeviceStatus and DeviceException constructor lines removed.
        /// Assumes that the end of the first line in the given string delineates the first stack frame.
        /// </summary>
        private static string FilterOutUnneededLines(string stackTraceString)
        {
            int firstIndexOfReturn = stackTraceString.IndexOf("\n");
            // IndexOf with start 0 and count firstIndexOfReturn searches only the first line. A
            // string with no newline is returned unchanged, because every check requires one.
            if ((firstIndexOfReturn >= 0) && (stackTraceString.IndexOf("get_StackTrace()", 0, firstIndexOfReturn) >= 0))
            {
                // Drops the first line and its newline; a trailing carriage return from Windows
                // line endings falls inside the removed line. For example, "at
                // System.Environment.get_StackTrace()\n at X" becomes " at X".
                stackTraceString = stackTraceString.Substring(firstIndexOfReturn + 1, stackTraceString.Length - (firstIndexOfReturn + 1));
            }

            firstIndexOfReturn = stackTraceString.IndexOf("\n");
            // The second pass works on the new first line and removes the DeviceException
            // constructor frames now at the top; a constructor that chains to another leaves two.
            while ((firstIndexOfReturn >= 0) && (stackTraceString.IndexOf("DeviceException..ctor", 0, firstIndexOfReturn) >= 0))
            {
                stackTraceString = stackTraceString.Substring(firstIndexOfReturn + 1, stackTraceString.Length - (firstIndexOfReturn + 1));
                firstIndexOfReturn = stackTraceString.IndexOf("\n");
            }

            firstIndexOfReturn = stackTraceString.IndexOf("\n");
            // The third pass removes one DeviceStatus constructor frame, which is present when a
            // DeviceStatus constructor built this exception. The passes run in this fixed order,
            // so a matching frame that appears out of that order is kept.
            if ((firstIndexOfReturn >= 0) && (stackTraceString.IndexOf("DeviceStatus..ctor", 0, firstIndexOfReturn) >= 0))
            {
                stackTraceString = stackTraceString.Substring(firstIndexOfReturn + 1, stackTraceString.Length - (firstIndexOfReturn + 1));
            }

            // Example: lines for get_StackTrace, DeviceException..ctor, DeviceStatus..ctor and
            // Caller, in that order, leave the Caller line and everything below it.
            return stackTraceString;
        }
    }
}
