using System;
using System.Globalization;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     The main mediator between log generators and log receivers
    /// </summary>
    public interface ILogManager : IDisposable
    {
        /// <summary>
        /// The culture to use when logging messages. For consistency this should usually be English
        /// or Invariant culture, set to null to not specify culture when logging,
        /// </summary>
        CultureInfo LoggingCulture { get; set; }

        /// <summary>
        /// Used to specify which severity of log messages are to be logged in this log manager. Useful
        /// to prevent flooding the log during production
        /// </summary>
        SeverityFilter IncludeSeverity { get; set; }

        /// <summary>
        ///     Add a logger for log messages to be received to
        /// </summary>
        /// <param name="logTarget">The log target to add</param>
        /// <param name="scopeName">Only supply messages contained within this scope or children thereof to the log target</param>
        /// <param name="severityFilter">
        /// Specifies a filter on the severity of the messages coming in. Useful to constrain low
        /// severity messages for reduced volume, specifically for shipped software
        /// </param>
        bool AddLogTarget(ILogTarget logTarget, string scopeName = "", SeverityFilter severityFilter = SeverityFilter.All);

        /// <summary>
        ///     Removes the given log target from receiving log messages
        /// </summary>
        /// <param name="logTarget">The log target to stop receiving log messages</param>
        void RemoveLogTarget(ILogTarget logTarget);

        /// <summary>
        ///     Constructs a new log watcher, singleton per LogManager
        /// </summary>
        /// <returns>A LogWatcher object</returns>
        ILogWatcher CreateLogWatcher();

        /// <summary>
        ///     Creates a logger for a given scope
        /// </summary>
        /// <param name="scopeName">The scope for the logger</param>
        /// <returns>An ILogger for the specified scope</returns>
        ILogger GetLogger(string scopeName);
    }
}
