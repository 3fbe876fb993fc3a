using System;
using System.Collections.Generic;

namespace Milarex.Libraries.Logging
{
    /// <summary>
    /// As an ILogTarget, a watcher receives messages through WriteLogMessage and hands them back in
    /// batches through the Get methods.
    /// </summary>
    public interface ILogWatcher : ILogTarget, IDisposable
    {
        /// <summary>
        ///     Allows the user to access the log watcher list as soon as new entries have occurred. Once the function is called, it will reset the list
        /// </summary>
        /// <returns>An IList of all the log entries which WatcherPredicate was true for</returns>
        List<LogWatcherEntry> GetNewLogEntries();

        /// <summary>
        ///     Similar to GetNewLogEntries except the entrie serializable and will work for remoting.
        /// </summary>
        /// <returns>An IList of all the log entries which WathcherPredicate was true for and are serializable</returns>
        List<LogWatcherEntry> GetSerializableNewLogEntries();
    }
}
