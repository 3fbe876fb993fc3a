using System;
using System.Collections.Generic;
using System.Globalization;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     The main mediator between log generators and log receivers: hands the messages of its loggers on to
    ///     the log targets registered for their scope and severity
    /// </summary>
    public class LogManager : ILogManager
    {
        #region Private Implementation

        /// <summary>
        /// There is one registration per target. The scope and filter given on the first add are
        /// kept, because any later add of the same target is refused.
        /// </summary>
        private class LogTargetRegistration
        {
            public ILogTarget LogTarget { get; set; }
            public string ScopeName { get; set; }
            public SeverityFilter SeverityFilter { get; set; }
        }

        private readonly object _lock = new object();

        private readonly List<LogTargetRegistration> _registrations = new List<LogTargetRegistration>();

        private ILogWatcher _logWatcher;

        /// <summary>
        /// This is a bit test: the severity value is used as a SeverityFilter flag, so each
        /// Severity must match its flag's value. A severity whose value is 0 never passes.
        /// </summary>
        private static bool IsIncluded(SeverityFilter severityFilter, Severity severity)
        {
            return (severityFilter & (SeverityFilter)severity) != 0;
        }

        /// <summary>
        /// Scopes match on dot boundaries: "A" takes "A" and "A.B" but not "AB". A null or empty
        /// registered scope takes every scope. The comparison is ordinal and case-sensitive.
        /// </summary>
        private static bool IsInScope(string registeredScopeName, string scopeName)
        {
            return string.IsNullOrEmpty(registeredScopeName) || scopeName == registeredScopeName ||
                   scopeName.StartsWith(registeredScopeName + ".", StringComparison.Ordinal);
        }

        /// <summary>
        ///     Hands a message on to the log targets registered for its scope and severity, under LoggingCulture
        /// </summary>
        internal void WriteLogMessage(string scopeName, Severity severity, ILogMessage message)
        {
            // The global filter is checked before the lock, so dropped severities cost no locking.
            if (!IsIncluded(IncludeSeverity, severity)) {
                return;
            }

            // Targets are called one at a time and in registration order, and adding or removing a
            // target waits until delivery ends.
            lock (_lock) {
                var callerCulture = CultureInfo.CurrentCulture;
                // Text that the targets format follows LoggingCulture. A null LoggingCulture keeps
                // the caller's culture.
                CultureInfo.CurrentCulture = LoggingCulture ?? callerCulture;
                try {
                    foreach (var registration in _registrations) {
                        if (IsInScope(registration.ScopeName, scopeName) && IsIncluded(registration.SeverityFilter, severity)) {
                            registration.LogTarget.WriteLogMessage(scopeName, severity, message);
                        }
                    }
                } finally {
                    // Restoring the culture in finally means a throwing target does not leave the
                    // calling thread in the logging culture.
                    CultureInfo.CurrentCulture = callerCulture;
                }
            }
        }

        #endregion

        #region Public Interfaces

        /// <summary>
        ///     The culture to format logged messages under, InvariantCulture unless set; null leaves the caller's culture
        /// </summary>
        public CultureInfo LoggingCulture { get; set; } = CultureInfo.InvariantCulture;

        /// <summary>
        ///     The severities of the messages which are handed on to any log target, all unless set
        /// </summary>
        public SeverityFilter IncludeSeverity { get; set; } = SeverityFilter.All;

        /// <summary>
        ///     Registers a log target for the messages of a scope and its children, whose severity the filter includes
        /// </summary>
        /// <param name="logTarget">The log target to add</param>
        /// <param name="scopeName">The scope whose messages the log target receives, every scope when empty</param>
        /// <param name="severityFilter">The severities of the messages which the log target receives</param>
        /// <returns>False when the log target was registered already, otherwise true</returns>
        public bool AddLogTarget(ILogTarget logTarget, string scopeName = "", SeverityFilter severityFilter = SeverityFilter.All)
        {
            lock (_lock) {
                // Targets are compared by reference. A second add of the same target returns
                // false, even with another scope or filter.
                if (_registrations.Exists(registration => registration.LogTarget == logTarget)) {
                    return false;
                }

                _registrations.Add(new LogTargetRegistration {
                    LogTarget = logTarget,
                    ScopeName = scopeName,
                    SeverityFilter = severityFilter
                });
                return true;
            }
        }

        /// <summary>
        ///     Removes the given log target from receiving log messages
        /// </summary>
        /// <param name="logTarget">The log target to stop receiving log messages</param>
        public void RemoveLogTarget(ILogTarget logTarget)
        {
            lock (_lock) {
                // A target that was never added is ignored.
                _registrations.RemoveAll(registration => registration.LogTarget == logTarget);
            }
        }

        /// <summary>
        ///     Creates, on its first call, a log watcher with the plain LogFormatter for every scope and severity,
        ///     and returns that same watcher on every call
        /// </summary>
        /// <returns>The log watcher of this log manager</returns>
        public ILogWatcher CreateLogWatcher()
        {
            lock (_lock) {
                // Creating the watcher under the lock means concurrent first calls share one
                // watcher. AddLogTarget takes the same lock again, which is allowed because lock
                // is reentrant on the same thread.
                if (_logWatcher == null) {
                    _logWatcher = new LogWatcher(new LogFormatter());
                    AddLogTarget(_logWatcher);
                }

                return _logWatcher;
            }
        }

        /// <summary>
        ///     Creates a logger for a given scope
        /// </summary>
        /// <param name="scopeName">The scope for the logger</param>
        /// <returns>An ILogger which hands its messages to this log manager</returns>
        public ILogger GetLogger(string scopeName)
        {
            // Every call makes a new logger, and the scope name is not checked.
            return new Logger(this, scopeName);
        }

        /// <summary>
        ///     Disposes the registered log targets and forgets them
        /// </summary>
        public void Dispose()
        {
            lock (_lock) {
                foreach (var registration in _registrations) {
                    // Afterwards the list is empty, so existing loggers still work but reach no
                    // target.
                    registration.LogTarget.Dispose();
                }

                _registrations.Clear();
            }
        }

        #endregion
    }
}
