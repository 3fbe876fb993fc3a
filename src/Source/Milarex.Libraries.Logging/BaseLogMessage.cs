using System;
using System.Threading;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     Implements basic fields available to all log messages and provides an abstract text interface
    /// </summary>
    [Serializable()]
    public abstract class BaseLogMessage : ILogMessage
    {
        #region Public Interfaces

        /// <summary>
        ///     Contains the text portion of the log message
        /// </summary>
        public abstract string Text
        {
            // Abstract with a setter so each derived message decides how its text is produced,
            // while callers can still overwrite it with final text.
            get; set;
        }

        /// <summary>
        ///     Represents the time when an instance of a log message was created or passed through
        ///     (whatever comes first), local time
        /// </summary>
        public DateTime TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        ///     Represents the time when an instance of a log message was created or passed through
        ///     (whatever comes first), UTC
        /// </summary>
        public DateTime TimeStampUTC
        {
            get;
            set;
        }

        /// <summary>
        ///     The ID of the thread where this log message was created
        /// </summary>
        public int ThreadID
        {
            get;
            set;
        }

        /// <summary>
        ///     The name of the thread where this log message was created, if such a thread was given an arbitrary name, otherwise
        ///     would be "Unnamed (ID=threadId)"
        /// </summary>
        public string ThreadName
        {
            get;
            set;
        }

        /// <summary>
        ///     The ID of the AppDomain which this log message was created in
        /// </summary>
        public int AppDomainID
        {
            get;
            set;
        }

        /// <summary>
        ///     The friendly name of the application domain which this log message was created in, some environments also assign an
        ///     FriendlyName to the default domain
        /// </summary>
        public string AppDomainName
        {
            get;
            set;
        }

        /// <summary>
        ///     Constructs the base log message, setting any automatically set fields
        /// </summary>
        protected BaseLogMessage()
        {
            // Local and UTC times come from two separate clock reads, so they can differ by a
            // tick; neither is derived from the other.
            TimeStamp = DateTime.Now;
            TimeStampUTC = DateTime.UtcNow;
            AppDomainID = AppDomain.CurrentDomain.Id;
            AppDomainName = AppDomain.CurrentDomain.FriendlyName;
            ThreadID = Thread.CurrentThread.ManagedThreadId;
            // Thread.Name is null for a thread that was never named.
            ThreadName = Thread.CurrentThread.Name;

            // Empty names are treated like null, so after construction ThreadName is never null or
            // empty; thread 7 gives "Unnamed (ID=7)".
            if (string.IsNullOrEmpty(ThreadName)) {
                ThreadName = $"Unnamed (ID={ThreadID})";
            }
        }

        /// <summary>
        /// Copies the base parameters which are attached to an existing message
        /// </summary>
        /// <param name="message">The message to copy the base parameters from</param>
        public void CopyBaseAttributesFromMessage(BaseLogMessage message)
        {
            // message must not be null. Overwriting the capture-time values lets a copy report the
            // original message's creation time, thread and domain rather than its own.
            TimeStamp = message.TimeStamp;
            TimeStampUTC = message.TimeStampUTC;
            ThreadID = message.ThreadID;
            ThreadName = message.ThreadName;
            AppDomainID = message.AppDomainID;
            AppDomainName = message.AppDomainName;
        }

        #endregion

    }
}
