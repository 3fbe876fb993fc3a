/*
 * Drives LogManager end to end through its loggers and checks, via LogWatcher targets, how
 * messages are routed: by scope prefix, by the manager-wide IncludeSeverity and each target's own
 * filter, once per registered target, under LoggingCulture, and not at all after Dispose.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Milarex.Libraries.Logging.Tests
{
    public class LogManagerTests
    {
        [Fact]
        public void LoggerCallsReachTheTargetsWithTheScopeAndSeverity()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();
            var logger = logManager.GetLogger("App");

            // Each call shape should arrive at the watcher in call order, with the severity its
            // name or argument gives; Log takes the severity explicitly.
            logger.Log(Severity.Warning, "log");
            logger.Critical("critical {0}", 1);
            logger.Error(new InvalidOperationException("boom"), "error");
            logger.Warning(new TextLogMessage("warning"));
            logger.Info("info");
            logger.Trace("trace");
            logger.Debug("debug");

            var entries = logWatcher.GetNewLogEntries();
            Assert.Equal(new[] { Severity.Warning, Severity.Critical, Severity.Error, Severity.Warning, Severity.Info, Severity.Trace, Severity.Debug },
                entries.Select(entry => entry.Severity));
            Assert.All(entries, entry => Assert.Equal("App", entry.Scope));
            Assert.Equal("critical 1", entries[1].Message.Text);
            // The exception overload is expected to wrap the exception in an ExceptionLogMessage
            // rather than a plain text message.
            Assert.Equal("boom", Assert.IsType<ExceptionLogMessage>(entries[2].Message).Exception.Message);
        }

        [Fact]
        public void ChildScopeLoggerLogsThroughTheSameManagerUnderParentDotName()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();

            // GetLoggerChildScope joins the parent scope and the child name with a dot, so this
            // logger's scope is "App.Db".
            var child = logManager.GetLogger("App").GetLoggerChildScope("Db");
            child.Info("query");

            Assert.Equal("App.Db", child.Scope);
            Assert.Equal("App.Db", logWatcher.GetNewLogEntries().Single().Scope);
        }

        [Fact]
        public void ProcessLoggerIsScopedToTheProcess()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();
            var process = Process.GetCurrentProcess();

            logManager.GetProcessLogger().Info("started");

            // Only the end of the scope is checked, as "[id].name" of the current process.
            Assert.EndsWith($"[{process.Id}].{process.ProcessName}", logWatcher.GetNewLogEntries().Single().Scope);
        }

        [Fact]
        public void TargetReceivesItsScopeAndItsChildrenOnly()
        {
            var logManager = new LogManager();
            var target = new LogWatcher(new LogFormatter());
            logManager.AddLogTarget(target, "A");

            // Under IsInScope with the registered scope "A": "A" matches exactly, "A.B" starts
            // with "A.", "AB" lacks the dot and "B" differs, so two entries arrive.
            foreach (var scope in new[] { "A", "A.B", "AB", "B" }) {
                logManager.GetLogger(scope).Info(scope);
            }

            Assert.Equal(new[] { "A", "A.B" }, target.GetNewLogEntries().Select(entry => entry.Scope));
        }

        [Fact]
        public void TargetSeverityFilterAndIncludeSeverityDropMessages()
        {
            // IncludeSeverity is checked before any registration, so Info is dropped for every
            // target; the error target's own filter then drops Warning as well.
            var logManager = new LogManager { IncludeSeverity = SeverityFilter.WarningOrHigher };
            var logWatcher = logManager.CreateLogWatcher();
            var errorTarget = new LogWatcher(new LogFormatter());
            logManager.AddLogTarget(errorTarget, "", SeverityFilter.ErrorOrHigher);
            var logger = logManager.GetLogger("App");

            logger.Critical("critical");
            logger.Warning("warning");
            logger.Info("info");

            Assert.Equal(new[] { Severity.Critical, Severity.Warning }, logWatcher.GetNewLogEntries().Select(entry => entry.Severity));
            Assert.Equal(new[] { Severity.Critical }, errorTarget.GetNewLogEntries().Select(entry => entry.Severity));
        }

        [Fact]
        public void TargetIsAddedOnceAndRemoveStopsTheDelivery()
        {
            var logManager = new LogManager();
            var target = new LogWatcher(new LogFormatter());

            Assert.True(logManager.AddLogTarget(target));
            // The duplicate add returns false and leaves the first registration, with its empty
            // scope, in place, so "once" still arrives.
            Assert.False(logManager.AddLogTarget(target, "Other"));
            logManager.GetLogger("App").Info("once");
            // RemoveAll drops the registration, so "removed" reaches no target.
            logManager.RemoveLogTarget(target);
            logManager.GetLogger("App").Info("removed");

            Assert.Equal("once", target.GetNewLogEntries().Single().Message.Text);
        }

        [Fact]
        public void MessageTextIsFormattedUnderLoggingCulture()
        {
            var callerCulture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try {
                var logManager = new LogManager();
                var logWatcher = logManager.CreateLogWatcher();
                var logger = logManager.GetLogger("App");

                // The default LoggingCulture is invariant, giving "1.5"; after it is set to null,
                // WriteLogMessage keeps the caller's de-DE culture, giving "1,5".
                logger.Info("{0}", 1.5);
                logManager.LoggingCulture = null;
                logger.Info("{0}", 1.5);

                Assert.Equal(new[] { "1.5", "1,5" }, logWatcher.GetNewLogEntries().Select(entry => entry.Message.Text));
                // The finally block in WriteLogMessage restores the caller's culture after each
                // delivery.
                Assert.Equal("de-DE", CultureInfo.CurrentCulture.Name);
            } finally {
                CultureInfo.CurrentCulture = callerCulture;
            }
        }

        [Fact]
        public void DisposeDisposesAndForgetsTheTargets()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();
            var logger = logManager.GetLogger("App");
            logger.Info("before");

            // Dispose calls LogWatcher.Dispose, which clears "before", and then forgets the
            // registration, so "after" is never kept.
            logManager.Dispose();
            logger.Info("after");

            Assert.Empty(logWatcher.GetNewLogEntries());
        }

        [Fact]
        public void SurroundedWithNewLinesLogsAtItsSeverity()
        {
            var logManager = new LogManager();
            var logWatcher = logManager.CreateLogWatcher();
            var logger = logManager.GetLogger("App");
            var newLine = Environment.NewLine;

            // The Warning entry comes from LogSurroundedWithNewLines, since no Warning variant is
            // called here.
            logger.LogSurroundedWithNewLines(Severity.Warning, "log", 1);
            logger.CriticalSurroundedWithNewLines("critical");
            logger.ErrorSurroundedWithNewLines("error");
            logger.InfoSurroundedWithNewLines("info");
            logger.TraceSurroundedWithNewLines("trace");
            logger.DebugSurroundedWithNewLines("debug");

            var entries = logWatcher.GetNewLogEntries();
            Assert.Equal(new[] { Severity.Warning, Severity.Critical, Severity.Error, Severity.Info, Severity.Trace, Severity.Debug },
                entries.Select(entry => entry.Severity));
            // With the count 1 the text is expected to carry two new lines before it and one
            // after; without a count, three before and two after.
            Assert.Equal(newLine + newLine + "log" + newLine, entries[0].Message.Text);
            Assert.Equal(newLine + newLine + newLine + "info" + newLine + newLine, entries[3].Message.Text);
        }
    }
}
