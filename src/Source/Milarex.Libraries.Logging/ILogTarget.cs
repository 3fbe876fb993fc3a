using System;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     Provides an interface for objects which accept log messages as their input
    /// </summary>
    public interface ILogTarget : IDisposable
    {
        /// <summary>
        ///     Write a log message to this target (receiver)
        /// </summary>
        /// <param name="scopeName">Tells the receiver which scope this message was created under</param>
        /// <param name="severity">Specifies the severity for the given message</param>
        /// <param name="message">ILogMessage - the message being recorded</param>
        void WriteLogMessage(string scopeName, Severity severity, ILogMessage message);
    }
}
