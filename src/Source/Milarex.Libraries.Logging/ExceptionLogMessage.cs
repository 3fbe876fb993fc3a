using System;
using System.Text;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     Creates a log message from an exception, with all the useful information contained in
    ///     the exception
    /// </summary>
    public class ExceptionLogMessage : TextLogMessage
    {
        #region Public Interfaces

        /// <summary>
        ///     The raw unmodified exception
        /// </summary>
        public Exception Exception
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
        }

        /// <summary>
        ///     Constructs the exception message, nicely formatting all the exception messages into the text portion of the object
        /// </summary>
        /// <param name="exception">The exception that was caught</param>
        /// <param name="text">An optional text, if provided it will be prepended to the exception message</param>
        public ExceptionLogMessage(Exception exception, string text)
            : base(CreateCombinedText(exception, text))
        {
            // exception must not be null: CreateCombinedText dereferences it in the base call,
            // before this body runs.
            Exception = exception;
            CombinedStackTrace = CreateCombinedStackTrace(exception);
        }

        /// <summary>
        ///     Constructs the exception message, nicely formatting all the exception messages into the text
        ///     portion of the object
        /// </summary>
        /// <param name="exception">The exception that was caught</param>
        /// <param name="text">An optional text, if provided it will be prepended to the exception message</param>
        /// <param name="textArgs">
        ///     An array of objects to format (Not Serialized) should you specify any of {x}x formatting
        ///     directives in the string
        /// </param>
        public ExceptionLogMessage(Exception exception, string text, params object[] textArgs)
            : base(CreateCombinedText(exception, text), textArgs)
        {
            Exception = exception;
            CombinedStackTrace = CreateCombinedStackTrace(exception);
        }

        /// <summary>
        ///     Returns an exception log message that is serializable from an exception log message
        ///     In this case generated from an exception
        /// </summary>
        /// <returns>A serializable log message</returns>
        public SerializableExceptionLogMessage GenerateSerializableExceptionLogMessage()
        {
            // Built with empty text and then given this message's already formatted Text, so the
            // copy keeps the final wording without reformatting.
            var serializableMessage = new SerializableExceptionLogMessage(Exception, string.Empty) {
                Text = Text,
                CombinedStackTrace = CombinedStackTrace
            };

            // Keeps timestamps, thread and domain of the original rather than the moment of
            // conversion.
            serializableMessage.CopyBaseAttributesFromMessage(this);
            return serializableMessage;
        }

        #endregion

        #region Private Implementation

        private static string CreateCombinedText(Exception exception, string text)
        {
            // Text "Saving" with message "Disk full" gives "Saving", a line break, then "Disk
            // full"; a null text leaves a leading line break.
            return text + Environment.NewLine + exception.Message;
        }

        private static string CreateCombinedStackTrace(Exception exception)
        {
            // StackTrace is null for an exception that was never thrown, which yields an empty
            // builder here.
            var stackTrace = new StringBuilder(exception.StackTrace);
            AppendInnerExceptions(exception, stackTrace);
            return stackTrace.ToString();
        }

        private static void AppendInnerExceptions(Exception exception, StringBuilder stackTrace)
        {
            // AggregateException holds several inner exceptions, so every one is appended and
            // walked in turn; other types have at most one.
            switch (exception) {
                case AggregateException e: {
                        foreach (var innerE in e.InnerExceptions) {
                            // AppendLine of a NewLine writes two line breaks, leaving a blank line
                            // between sections.
                            stackTrace.AppendLine(Environment.NewLine);
                            stackTrace.AppendLine(innerE.Message);
                            stackTrace.AppendLine(innerE.StackTrace);
                            AppendInnerExceptions(innerE, stackTrace);
                        }
                        break;
                    }
                default: {
                        // Recursion stops at the first exception without an inner one, so depth
                        // equals the length of the chain.
                        if (exception.InnerException != null) {
                            stackTrace.AppendLine(Environment.NewLine);
                            stackTrace.AppendLine(exception.InnerException.Message);
                            stackTrace.AppendLine(exception.InnerException.StackTrace);
                            AppendInnerExceptions(exception.InnerException, stackTrace);
                        }
                        break;
                    }
            }
        }

        #endregion
    }
}
