/*
 * Checks LogWatcher through the manager's shared watcher: the formatted text of LogFormatter,
 * draining on each GetNewLogEntries call, filtering by WatcherPredicate, and that entries made
 * serializable survive a DataContractSerializer round trip with their thread name and exception
 * details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Xunit;

namespace Milarex.Libraries.Logging.Tests
{
    public class LogWatcherTests
    {
        [Fact]
        public void WatcherKeepsFormattedEntriesUntilAskedFor()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();

            logManager.GetLogger("App").Warning("low {0}", "disk");

            var entry = logWatcher.GetNewLogEntries().Single();
            // LogFormatter writes the time stamp, the severity in brackets, the scope, a colon and
            // the formatted message text.
            Assert.Equal($"{entry.Message.TimeStamp:yyyy-MM-dd HH:mm:ss.fff} [Warning] App: low disk", entry.FormattedText);
            Assert.Equal(Severity.Warning, entry.Severity);
            Assert.Equal("App", entry.Scope);
            // The first call swapped in a new empty list, so nothing is left.
            Assert.Empty(logWatcher.GetNewLogEntries());
            Assert.Same(logWatcher, logManager.CreateLogWatcher());
        }

        [Fact]
        public void WatcherKeepsOnlyTheEntriesItsPredicateAccepts()
        {
            var logManager = new LogManager();
            var logWatcher = (LogWatcher)logManager.CreateLogWatcher();
            // The predicate runs on each fully built entry inside WriteLogMessage, so the Info
            // entry is formatted but not kept.
            logWatcher.WatcherPredicate = entry => entry.Severity == Severity.Error;
            var logger = logManager.GetLogger("App");

            logger.Info("info");
            logger.Error("error");

            Assert.Equal("error", logWatcher.GetNewLogEntries().Single().Message.Text);
        }

        [Fact]
        public void SerializableEntriesGoThroughASerializerAndBack()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();
            var logger = logManager.GetLogger("App");
            var thread = new Thread(() => {
                logger.Info("text {0}", 1);
                try {
                    try {
                        throw new ArgumentException("inner");
                    } catch (Exception inner) {
                        throw new InvalidOperationException("outer", inner);
                    }
                } catch (Exception exception) {
                    logger.Error(exception, "failed");
                }
            }) { Name = "Worker" };
            thread.Start();
            // Delivery runs on the logging thread through WriteLogMessage, so after Join both
            // entries are already kept.
            thread.Join();

            var entries = RoundTrip(logWatcher.GetSerializableNewLogEntries());

            Assert.Equal("text 1", entries[0].Message.Text);
            Assert.Equal("Worker", entries[0].Message.ThreadName);
            var exceptionMessage = Assert.IsType<SerializableExceptionLogMessage>(entries[1].Message);
            Assert.Equal("failed" + Environment.NewLine + "outer", exceptionMessage.Text);
            Assert.Equal("Worker", exceptionMessage.ThreadName);
            Assert.Equal("inner", exceptionMessage.InnerExceptionMessage);
            Assert.Contains("inner", exceptionMessage.CombinedStackTrace);
        }

        private static List<LogWatcherEntry> RoundTrip(List<LogWatcherEntry> entries)
        {
            // The known types name the message types that may sit in an entry's Message, which
            // DataContractSerializer cannot find from the list type alone.
            var serializer = new DataContractSerializer(typeof(List<LogWatcherEntry>),
                new[] { typeof(TextLogMessage), typeof(SerializableExceptionLogMessage) });
            using (var stream = new MemoryStream()) {
                serializer.WriteObject(stream, entries);
                // Rewinding is needed, since reading from the write position would find no data.
                stream.Position = 0;
                return (List<LogWatcherEntry>)serializer.ReadObject(stream);
            }
        }
    }
}
