namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// Scope and severity are passed alongside the message because ILogMessage itself carries
    /// neither; all three members receive the same triple for a given message.
    /// </summary>
    public interface ILogFormatter
    {
        /// <summary>
        ///     A method to notify the formatter that a new log message was logged
        /// </summary>
        /// <param name="scopeName">The scope which the message was logged under</param>
        /// <param name="severity">The severity of the message</param>
        /// <param name="message">The log message which was logged</param>
        void NotifyBeforeMessageLogged(string scopeName, Severity severity, ILogMessage message);

        /// <summary>
        ///     A method to notify the formatter that a new log message has just been logged
        /// </summary>
        /// <param name="scopeName">The scope which the message was logged under</param>
        /// <param name="severity">The severity of the message</param>
        /// <param name="message">The log message which was logged</param>
        void NotifyAfterMessageLogged(string scopeName, Severity severity, ILogMessage message);

        /// <summary>
        ///     Format the given log message into a formatted text
        /// </summary>
        /// <param name="scopeName">The scope which the given message was logged under</param>
        /// <param name="severity">The severity of the given message</param>
        /// <param name="message">The message to format</param>
        /// <returns>The formatted text, of whatever formatting logic was applied</returns>
        string FormatMessageText(string scopeName, Severity severity, ILogMessage message);
    }
}
