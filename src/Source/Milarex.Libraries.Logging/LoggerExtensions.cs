/*
 * Adds logging helpers that pad a message with blank lines before and after it, and each severity
 * variant forwards to LogSurroundedWithNewLines with its own fixed Severity.
 */
using System;
using System.Linq;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// Extensions applicable to ILogger
    /// </summary>
    public static class LoggerExtensions
    {
        public static void LogSurroundedWithNewLines(this ILogger logger, Severity severity, string message,
            uint newlineCount = 2u)
        {
            // newlineCount is cast to int for Enumerable.Repeat, and zero gives an empty pad. With
            // the default of 2, the text becomes three newlines, the message, then two newlines,
            // because the interpolation below adds one more newline in front.
            string newlines = string.Concat(Enumerable.Repeat(Environment.NewLine, (int)newlineCount));
            // Goes through the string Log overload with no arguments, so TextLogMessage skips
            // formatting and any braces in the message are kept as literal text.
            logger.Log(severity, $"{Environment.NewLine}{newlines}{message}{newlines}");
        }

        public static void CriticalSurroundedWithNewLines(this ILogger logger, string message,
            uint newlineCount = 2u)
            => logger.LogSurroundedWithNewLines(Severity.Critical, message, newlineCount);

        public static void ErrorSurroundedWithNewLines(this ILogger logger, string message,
            uint newlineCount = 2u)
            => logger.LogSurroundedWithNewLines(Severity.Error, message, newlineCount);

        public static void InfoSurroundedWithNewLines(this ILogger logger, string message,
            uint newlineCount = 2u)
            => logger.LogSurroundedWithNewLines(Severity.Info, message, newlineCount);

        public static void TraceSurroundedWithNewLines(this ILogger logger, string message,
            uint newlineCount = 2u)
            => logger.LogSurroundedWithNewLines(Severity.Trace, message, newlineCount);

        public static void DebugSurroundedWithNewLines(this ILogger logger, string message,
            uint newlineCount = 2u)
            => logger.LogSurroundedWithNewLines(Severity.Debug, message, newlineCount);
    }
}
