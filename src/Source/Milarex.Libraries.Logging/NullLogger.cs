namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     A logger which discards all log messages
    /// </summary>
    public class NullLogger : LoggerBase
    {
        #region Public Interfaces
        /// <summary>
        ///     Constructs a logger without a scope
        /// </summary>
        public NullLogger() : base(null)
        {
        }

        /// <summary>
        ///     Discards the given log message
        /// </summary>
        /// <param name="severity">The severity of the message</param>
        /// <param name="message">The log message to be discarded</param>
        public override void Log(Severity severity, ILogMessage message)
        {
        }

        /// <summary>
        ///     Gets a new logger which also discards all log messages
        /// </summary>
        /// <param name="childScopeName">The scope name of the child scope</param>
        /// <returns>An ILogger</returns>
        public override ILogger GetLoggerChildScope(string childScopeName)
        {
            // Every NullLogger has a null Scope, so childScopeName is dropped and a fresh instance
            // behaves exactly like this one.
            return new NullLogger();
        }

        #endregion
    }
}
