using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// Read-only view of a message; BaseLogMessage implements it with public setters. Scope and
    /// severity are not part of it and travel beside the message in logger, target and formatter
    /// calls.
    /// </summary>
    public interface ILogMessage
    {
        /// <summary>
        ///     Represents the message part of the log message specified
        /// </summary>
        string Text
        {
            get;
        }

        /// <summary>
        ///     Represents the time when an instance of a log message was created or passed through
        ///     (whatever comes first), local time
        /// </summary>
        DateTime TimeStamp
        {
            get;
        }

        /// <summary>
        ///     Represents the time when an instance of a log message was created or passed through
        ///     (whatever comes first), UTC
        /// </summary>
        DateTime TimeStampUTC
        {
            get;
        }

        /// <summary>
        ///     The thread ID of the thread where this message was generated
        /// </summary>
        int ThreadID
        {
            get;
        }

        /// <summary>
        ///     The name of the thread where this log message was created, if such a thread was given an arbitrary name, otherwise
        ///     would be
        ///     "Unnamed (ID=threadId)"
        /// </summary>
        string ThreadName
        {
            get;
        }

        /// <summary>
        ///     The ID of the AppDomain which this log message was created in
        /// </summary>
        int AppDomainID
        {
            get;
        }

        /// <summary>
        ///     The friendly name of the application domain which this log message was created in, some environments also assign an
        ///     FriendlyName
        ///     to the default domain
        /// </summary>
        string AppDomainName
        {
            get;
        }

    }
}
