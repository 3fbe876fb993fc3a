using System;
using System.Collections.Generic;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    ///     A log target which keeps the entries of the messages it receives until they are asked for
    /// </summary>
    public class LogWatcher : ILogWatcher
    {
        #region Private Implementation

        private readonly ILogFormatter _logFormatter;

        private readonly object _lock = new object();

        /// <summary>
        /// This field is not readonly because GetNewLogEntries swaps in a fresh list, so a list it
        /// has returned is never written again.
        /// </summary>
        private List<LogWatcherEntry> _entries = new List<LogWatcherEntry>();

        #endregion

        #region Public Interfaces

        /// <summary>
        ///     Decides which entries are kept, every entry unless set
        /// </summary>
        public Func<LogWatcherEntry, bool> WatcherPredicate { get; set; } = entry => true;

        /// <summary>
        ///     Constructs a log watcher
        /// </summary>
        /// <param name="logFormatter">The formatter which gives the entries their formatted text</param>
        public LogWatcher(ILogFormatter logFormatter)
        {
            _logFormatter = logFormatter;
        }

        /// <summary>
        ///     Keeps an entry of the given message, with its formatted text, when WatcherPredicate holds for it
        /// </summary>
        /// <param name="scopeName">The scope which the message was created under</param>
        /// <param name="severity">The severity of the message</param>
        /// <param name="message">The message being recorded</param>
        public void WriteLogMessage(string scopeName, Severity severity, ILogMessage message)
        {
            // Before and After bracket every message, including the ones the predicate rejects.
            _logFormatter.NotifyBeforeMessageLogged(scopeName, severity, message);
            // Formatting runs before the predicate, so the predicate can read FormattedText. It
            // runs on the logging thread, under LogManager's lock and culture.
            var entry = new LogWatcherEntry {
                FormattedText = _logFormatter.FormatMessageText(scopeName, severity, message),
                Message = message,
                Severity = severity,
                Scope = scopeName
            };

            // The predicate runs outside this watcher's lock. If it throws, the entry is not kept
            // and NotifyAfterMessageLogged is skipped.
            if (WatcherPredicate(entry)) {
                lock (_lock) {
                    _entries.Add(entry);
                }
            }

            _logFormatter.NotifyAfterMessageLogged(scopeName, severity, message);
        }

        /// <summary>
        ///     Returns the entries kept since the last call, and starts a new list
        /// </summary>
        /// <returns>The new entries</returns>
        public List<LogWatcherEntry> GetNewLogEntries()
        {
            lock (_lock) {
                // The swap hands over the whole list at once, and anything written afterwards goes
                // to the new list. The result is never null and is empty when nothing new arrived.
                var entries = _entries;
                _entries = new List<LogWatcherEntry>();
                return entries;
            }
        }

        /// <summary>
        ///     Returns the entries kept since the last call, each message replaced by its serializable copy, and starts a new list
        /// </summary>
        /// <returns>The new entries, serializable</returns>
        public List<LogWatcherEntry> GetSerializableNewLogEntries()
        {
            // The messages are replaced in entries the watcher no longer holds. Message types
            // other than the two cases stay as they are.
            var entries = GetNewLogEntries();
            foreach (var entry in entries) {
                switch (entry.Message) {
                    case ExceptionLogMessage exceptionLogMessage:
                        entry.Message = exceptionLogMessage.GenerateSerializableExceptionLogMessage();
                        break;
                    case TextLogMessage textLogMessage:
                        entry.Message = textLogMessage.GenerateSerializableTextLogMessage();
                        break;
                }
            }

            return entries;
        }

        /// <summary>
        ///     Drops the kept entries
        /// </summary>
        public void Dispose()
        {
            lock (_lock) {
                // Only the kept entries are dropped; messages written after this are still kept.
                _entries.Clear();
            }
        }

        #endregion
    }
}
