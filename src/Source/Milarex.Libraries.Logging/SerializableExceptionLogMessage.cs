using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     Provides a serializable version of the exception log message
    /// </summary>
    [Serializable()]
    public class SerializableExceptionLogMessage : TextLogMessage
    {
        #region Public Interfaces

        /// <summary>
        ///     The .NetFullName of the exception which was passed in
        /// </summary>
        public string ExceptionTypeFullName
        {
            get;
            set;
        }

        /// <summary>
        ///     The exception message which was passed in
        /// </summary>
        public string ExceptionMessage
        {
            get;
            set;
        }

        /// <summary>
        ///     The exception source which was passed in
        /// </summary>
        public string ExceptionSource
        {
            get;
            set;
        }

        /// <summary>
        ///     The stack trace of the exception which was passed in
        /// </summary>
        public string ExceptionStackTrace
        {
            get;
            set;
        }

        /// <summary>
        ///     The .ToString of the exception which was passed in
        /// </summary>
        public string ExceptionToString
        {
            get;
            set;
        }

        /// <summary>
        ///     Whether an inner exception was passed in (true) or not (false), in which case the other InnerException fields
        ///     will be null
        /// </summary>
        public bool InnerExceptionPresent
        {
            get;
            set;
        }

        /// <summary>
        ///     .NetFullName of the inner exception which was passed in
        /// </summary>
        public string InnerExceptionTypeFullName
        {
            get;
            set;
        }

        /// <summary>
        ///     The exception message of the InnerException of the exception which was passed in
        /// </summary>
        public string InnerExceptionMessage
        {
            get;
            set;
        }

        /// <summary>
        ///     The exception source of the InnerException of the exception which was passed in
        /// </summary>
        public string InnerExceptionSource
        {
            get;
            set;
        }

        /// <summary>
        ///     The stack trace of the InnerException of the exception which was passed in
        /// </summary>
        public string InnerExceptionStackTrace
        {
            get;
            set;
        }

        /// <summary>
        ///     The .ToString of the InnerException of the exception which was passed in
        /// </summary>
        public string InnerExceptionToString
        {
            get;
            set;
        }

        /// <summary>
        ///     The stack trace which includes all inner exceptions, as supplied by the exception wrapper
        /// </summary>
        public string CombinedStackTrace
        {
            get;
            set;
        }

        /// <summary>
        ///     Constructs a serializable exception message, nicely formatting all the information in the
        ///     exception into the text portion of the object
        /// </summary>
        /// <param name="exception">The exception being logged</param>
        /// <param name="text">A text description to (optionally) also be included as part of the exception log</param>
        public SerializableExceptionLogMessage(Exception exception, string text) : base(text)
        {
            // Only text becomes Text; unlike ExceptionLogMessage, the exception message is not
            // appended, and CombinedStackTrace stays null until set by a caller.
            UnpackException(exception);
        }

        /// <summary>
        ///     Constructs a serializable exception message, nicely formatting all the information in the
        ///     exception into the text portion of the object
        /// </summary>
        /// <param name="exception">The exception being logged</param>
        /// <param name="text">A text description to (optionally) also be included as part of the exception log</param>
        /// <param name="textArgs">The optional strings which can be used by the formatting directives {0}, {1} ... of 'text'</param>
        public SerializableExceptionLogMessage(Exception exception, string text, params object[] textArgs) : base(
            text, textArgs)
        {
            UnpackException(exception);
        }
        
        /// <summary>
        /// Copies the exception's details into plain strings so the message can be serialized
        /// without holding the Exception object. exception must not be null. Calling it again
        /// overwrites every field, including clearing the inner fields when the new exception has
        /// no inner one.
        /// </summary>
        public void UnpackException(Exception exception)
        {
            ExceptionTypeFullName = exception.GetType().FullName;
            ExceptionMessage = exception.Message;
            ExceptionSource = exception.Source;
            // Null when the exception was never thrown.
            ExceptionStackTrace = exception.StackTrace;
            // Exception.ToString also includes inner exceptions, so deeper levels survive only in
            // this text.
            ExceptionToString = exception.ToString();

            var innerException = exception.InnerException;
            // Computed first because every inner field below depends on it; only the first inner
            // level gets its own fields.
            InnerExceptionPresent = innerException != null;
            // When there is no inner exception, all of these fields are null.
            InnerExceptionTypeFullName = InnerExceptionPresent ? innerException.GetType().FullName : null;
            InnerExceptionMessage = InnerExceptionPresent ? innerException.Message : null;
            InnerExceptionSource = InnerExceptionPresent ? innerException.Source : null;
            InnerExceptionStackTrace = InnerExceptionPresent ? innerException.StackTrace : null;
            InnerExceptionToString = InnerExceptionPresent ? innerException.ToString() : null;
        }

        #endregion
    }
}
