using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// A logger for messages of varying severity. Each logger instance is separate for each logging context (nesting level), as
    /// can be established by retrieving a child logger (GetLoggerChildScope) from a parent logger.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// The scope name this logger writes under; it may be null, as NullLogger passes null.
        /// </summary>
        string Scope { get; }

        /// <summary>
        ///     Log a message, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="severity">Precise log severity level to specify the log message</param>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Log(Severity severity, ILogMessage message);

        /// <summary>
        ///     Log a message with only a string message as its input
        /// </summary>
        /// <param name="severity">Precise log severity level to specify the log message</param>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Log(Severity severity, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception.
        /// </summary>
        /// <param name="severity">Precise log severity level to specify the log message</param>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Log(Severity severity, Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Critical" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Critical(ILogMessage message);

        /// <summary>
        ///     Log a message only utilising a text segment, preludes a log message at the "Critical" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Critical(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Critical" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Critical(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Error" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Error(ILogMessage message);

        /// <summary>
        ///     Log a message only utilising a text segment, preludes a log message at the "Error" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Error(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Error" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Error(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Warning" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Warning(ILogMessage message);

        /// <summary>
        ///     Log a message only utilising a text segment, preludes a log message at the "Warning" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Warning(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Warning" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Warning(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Info" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Info(ILogMessage message);

        /// <summary>
        ///     Log a message only utilising a text segment, preludes a log message at the "Info" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Info(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Info" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Info(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Trace" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Trace(ILogMessage message);

        /// <summary>
        ///     Preludes a log message at the "Trace" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Trace(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Trace" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Trace(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message at the "Debug" severity level, utilising an ILogMessage object for the input
        /// </summary>
        /// <param name="message">The ILogMessage containing the log message information</param>
        void Debug(ILogMessage message);

        /// <summary>
        ///     Log a message only utilising a text segment, preludes a log message at the "Debug" severity level
        /// </summary>
        /// <param name="message">The text of the log message</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Debug(string message, params object[] messageArgs);

        /// <summary>
        ///     Log a message encapsulating an exception. The log message will have "Debug" severity level.
        /// </summary>
        /// <param name="exception">The exception caught</param>
        /// <param name="message">Any additional explanation of the "story" of the exception</param>
        /// <param name="messageArgs">An optional array of arguments supplied to the internally used string.Format argument</param>
        /// <see cref="string.Format" />
        void Debug(Exception exception, string message, params object[] messageArgs);

        /// <summary>
        ///     Gets a new child logger under the scope of this one
        /// </summary>
        /// <param name="childScopeName">The scope name of the child scope</param>
        /// <returns>An ILogger</returns>
        ILogger GetLoggerChildScope(string childScopeName);
    }

    /// <summary>
    /// The different severity levels available for log messages
    /// </summary>
    [Flags]
    public enum Severity
    {
        /// <summary>
        /// Each level is its own bit so levels can be combined with | into a mask. A lower value
        /// means more severe: Critical is 1, Error 2, Warning 4, Info 8, Trace 16, Debug 32.
        /// </summary>
        Critical = 1,
        Error = 1 << 1,
        Warning = 1 << 2,
        Info = 1 << 3,
        /// <summary>
        /// Trace (16) sits between Info and Debug; the OrHigher filters below depend on this bit
        /// order, so reordering levels changes what every filter admits.
        /// </summary>
        Trace = 1 << 4,
        /// <summary>
        /// A new level needs an unused bit and must be added to the filter chain below, otherwise
        /// DebugOrHigher will not include it, although All would.
        /// </summary>
        Debug = 1 << 5
    }

    /// <summary>
    /// Used for "inclusive" filtering of severities
    /// </summary>
    [Flags]
    public enum SeverityFilter
    {
        /// <summary>
        /// SeverityFilter is a separate enum whose values are cast from Severity, so its bits line
        /// up with the levels. None is 0 and admits no level.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each filter is the previous one plus the next less severe level, so every filter
        /// contains all more severe levels.
        /// </summary>
        CriticalOrHigher = (int)Severity.Critical,
        /// <summary>
        /// 1 | 2 = 3: Critical and Error.
        /// </summary>
        ErrorOrHigher = CriticalOrHigher | (int)Severity.Error,
        /// <summary>
        /// 3 | 4 = 7: Critical, Error and Warning.
        /// </summary>
        WarningOrHigher = ErrorOrHigher | (int)Severity.Warning,
        /// <summary>
        /// 7 | 8 = 15.
        /// </summary>
        InfoOrHigher = WarningOrHigher | (int)Severity.Info,
        /// <summary>
        /// 15 | 16 = 31.
        /// </summary>
        TraceOrHigher = InfoOrHigher | (int)Severity.Trace,
        /// <summary>
        /// 31 | 32 = 63, every level currently defined.
        /// </summary>
        DebugOrHigher = TraceOrHigher | (int)Severity.Debug,
        /// <summary>
        /// ~0 is -1 with every bit set, so All also covers levels added later, unlike DebugOrHigher
        /// (63).
        /// </summary>
        All = ~0
    }
}
