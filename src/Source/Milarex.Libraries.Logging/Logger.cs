namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     A logger which hands its messages, with its scope, to the log manager which created it
    /// </summary>
    internal class Logger : LoggerBase
    {
        #region Private Implementation

        private readonly LogManager _logManager;

        #endregion

        #region Public Interfaces

        /// <summary>
        ///     Constructs a logger of the given log manager for the given scope
        /// </summary>
        /// <param name="logManager">The log manager to hand the messages to</param>
        /// <param name="scopeName">The scope of the logger</param>
        public Logger(LogManager logManager, string scopeName) : base(scopeName)
        {
            _logManager = logManager;
        }

        /// <summary>
        ///     Hands the given log message to the log manager under this logger's scope
        /// </summary>
        /// <param name="severity">The severity of the message</param>
        /// <param name="message">The log message</param>
        public override void Log(Severity severity, ILogMessage message)
        {
            // The manager applies every filter, and the logger itself drops nothing.
            _logManager.WriteLogMessage(Scope, severity, message);
        }

        /// <summary>
        ///     Gets a logger of the same log manager for the child scope "Scope.childScopeName"
        /// </summary>
        /// <param name="childScopeName">The scope name of the child scope</param>
        /// <returns>An ILogger</returns>
        public override ILogger GetLoggerChildScope(string childScopeName)
        {
            // The child comes from the manager, so "Shop" gives "Shop.Database", which targets
            // registered for "Shop" still receive. Names nest, so A then B then C gives "A.B.C".
            return _logManager.GetLogger($"{Scope}.{childScopeName}");
        }

        #endregion
    }
}
