/*
 * Turns every ILogger convenience overload into a call to one abstract Log(Severity, ILogMessage),
 * so a subclass only has to supply that method and GetLoggerChildScope. String overloads wrap the
 * text and its arguments in a TextLogMessage, and exception overloads wrap them in an
 * ExceptionLogMessage. Each severity-named method forwards to the matching Log overload with its
 * own fixed Severity. Scope is set once by the constructor and is only read after that.
 */
using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// Generic base implementation of the ILogger interface
    /// </summary>
    public abstract class LoggerBase : ILogger
    {
        /// <summary>
        /// Every other logging method in this class ends in this call, so any filtering or delivery
        /// by severity belongs in the subclass's override.
        /// </summary>
        public abstract void Log(Severity severity, ILogMessage message);
        public abstract ILogger GetLoggerChildScope(string childScopeName);

        /// <summary>
        /// This method is to be used by inheriting classes to construct loggers.
        /// </summary>
        /// <param name="scopeName">The scope of the logger</param>
        protected LoggerBase(string scopeName)
        {
            // Stored as given, without any checks; NullLogger passes null here.
            Scope = scopeName;
        }

        public string Scope { get; }

        #region Log

        public void Log(Severity severity, string message, params object[] messageArgs)
        {
            // The text is not formatted here: TextLogMessage formats it on the first read of Text
            // and caches the result, and a format string that does not match its arguments gives
            // an error text instead of throwing.
            Log(severity, new TextLogMessage(message, messageArgs));
        }

        public void Log(Severity severity, Exception exception, string message, params object[] messageArgs)
        {
            // ExceptionLogMessage joins message, a newline and exception.Message into the format
            // text, so the arguments fill the combined string. For "Load {0}" with "a.cfg" and an
            // exception message "denied", Text becomes "Load a.cfg", a newline, then "denied". The
            // exception must not be null, because its Message is read during construction.
            Log(severity, new ExceptionLogMessage(exception, message, messageArgs));
        }

        #endregion

        #region Critical

        public void Critical(ILogMessage message)
        {
            // Passes the message object on unchanged; the other severity methods below forward the
            // same way, each with its own fixed severity.
            Log(Severity.Critical, message);
        }

        public void Critical(string message, params object[] messageArgs)
        {
            Log(Severity.Critical, message, messageArgs);
        }

        public void Critical(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Critical, exception, message, messageArgs);
        }
        #endregion

        #region Error

        public void Error(ILogMessage message)
        {
            Log(Severity.Error, message);
        }

        public void Error(string message, params object[] messageArgs)
        {
            Log(Severity.Error, message, messageArgs);
        }

        public void Error(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Error, exception, message, messageArgs);
        }

        #endregion

        #region Warning

        public void Warning(ILogMessage message)
        {
            Log(Severity.Warning, message);
        }

        public void Warning(string message, params object[] messageArgs)
        {
            Log(Severity.Warning, message, messageArgs);
        }

        public void Warning(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Warning, exception, message, messageArgs);
        }

        #endregion

        #region Info

        public void Info(ILogMessage message)
        {
            Log(Severity.Info, message);
        }

        public void Info(string message, params object[] messageArgs)
        {
            Log(Severity.Info, message, messageArgs);
        }

        public void Info(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Info, exception, message, messageArgs);
        }

        #endregion

        #region Trace

        public void Trace(ILogMessage message)
        {
            Log(Severity.Trace, message);
        }

        public void Trace(string message, params object[] messageArgs)
        {
            Log(Severity.Trace, message, messageArgs);
        }

        public void Trace(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Trace, exception, message, messageArgs);
        }

        #endregion

        #region Debug

        public void Debug(ILogMessage message)
        {
            Log(Severity.Debug, message);
        }

        public void Debug(string message, params object[] messageArgs)
        {
            Log(Severity.Debug, message, messageArgs);
        }

        public void Debug(Exception exception, string message, params object[] messageArgs)
        {
            Log(Severity.Debug, exception, message, messageArgs);
        }

        #endregion
    }
}
