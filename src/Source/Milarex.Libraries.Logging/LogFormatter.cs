namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     The plain log formatter: one line of time stamp, severity, scope and text per message
    /// </summary>
    public class LogFormatter : ILogFormatter
    {
        #region Public Interfaces

        /// <summary>
        ///     Does nothing: this formatter keeps no state between messages
        /// </summary>
        public void NotifyBeforeMessageLogged(string scopeName, Severity severity, ILogMessage message)
        {
        }

        /// <summary>
        ///     Does nothing: this formatter keeps no state between messages
        /// </summary>
        public void NotifyAfterMessageLogged(string scopeName, Severity severity, ILogMessage message)
        {
        }

        /// <summary>
        ///     Formats the given log message into "yyyy-MM-dd HH:mm:ss.fff [Severity] scope: text"
        /// </summary>
        /// <param name="scopeName">The scope which the given message was logged under</param>
        /// <param name="severity">The severity of the given message</param>
        /// <param name="message">The message to format</param>
        /// <returns>The formatted line</returns>
        public string FormatMessageText(string scopeName, Severity severity, ILogMessage message)
        {
            // The scope and message text are inserted unchanged, so a message text with new lines
            // spans several lines. The time separators and digits follow CurrentCulture, which
            // LogManager sets to LoggingCulture while it calls its targets.
            return $"{message.TimeStamp:yyyy-MM-dd HH:mm:ss.fff} [{severity}] {scopeName}: {message.Text}";
        }

        #endregion
    }
}
