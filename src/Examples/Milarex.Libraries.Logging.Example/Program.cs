/*
 * Builds one log manager with two watchers, logs under a parent scope, its child scope and the
 * process scope, then prints what each watcher kept. Messages flow from each logger into
 * LogManager.WriteLogMessage, which hands them to every registration whose scope and severity
 * filter match. Each watcher formats and stores its messages until they are drained. The error
 * watcher is drained with plain entries, the manager's own watcher with serializable copies.
 */
using System;

namespace Milarex.Libraries.Logging.Example
{
    /// <summary>
    ///     Logs through a LogManager as a caller would, and prints what its two log watchers kept
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            using (var logManager = new LogManager()) {
                var logWatcher = logManager.CreateLogWatcher();
                var errorWatcher = new LogWatcher(new LogFormatter());
                // Scope "Shop" also matches "Shop.Database", since IsInScope accepts names
                // starting with "Shop."; the filter then leaves only the Error entry below.
                logManager.AddLogTarget(errorWatcher, "Shop", SeverityFilter.ErrorOrHigher);

                var logger = logManager.GetLogger("Shop");
                var database = logger.GetLoggerChildScope("Database");
                logManager.GetProcessLogger().Info("Example started");

                // Formatted under the manager's default InvariantCulture, so the amount shows as
                // 1234.50 whatever the machine culture.
                logger.Info("Opened {0} orders worth {1:0.00}", 3, 1234.5);
                database.Debug("Connected");
                database.Warning("Slow query took {0} ms", 1500);
                try {
                    try {
                        throw new TimeoutException("Database did not answer");
                    } catch (Exception inner) {
                        // Wrapping the timeout gives the logged exception an inner exception,
                        // which the serializable copy exposes below.
                        throw new InvalidOperationException("Order 42 could not be saved", inner);
                    }
                } catch (Exception exception) {
                    database.Error(exception, "Saving failed");
                }
                logger.InfoSurroundedWithNewLines("Shop closed", 1);

                Console.WriteLine("Error watcher (scope Shop, ErrorOrHigher):");
                // Draining empties the watcher's list, so a second call here would return nothing.
                foreach (var entry in errorWatcher.GetNewLogEntries()) {
                    Console.WriteLine(entry.FormattedText);
                }

                Console.WriteLine();
                Console.WriteLine("The manager's watcher (every scope), each message as its serializable copy:");
                foreach (var entry in logWatcher.GetSerializableNewLogEntries()) {
                    Console.WriteLine(entry.FormattedText);
                    Console.Write($"  -> {entry.Message.GetType().Name}");
                    if (entry.Message is SerializableExceptionLogMessage exceptionMessage) {
                        Console.Write($" of {exceptionMessage.ExceptionTypeFullName}, inner: {exceptionMessage.InnerExceptionTypeFullName}: {exceptionMessage.InnerExceptionMessage}");
                    }
                    Console.WriteLine();
                }
            }
        }
    }
}
