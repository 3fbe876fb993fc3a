/*
 * Checks that NullLogger accepts each kind of logging call without throwing, and that its child
 * scopes are NullLogger instances too.
 */
using System;
using Xunit;

namespace Milarex.Libraries.Logging.Tests
{
    public class NullLoggerTests
    {
        [Fact]
        public void NullLoggerDiscardsEveryCallAndItsChildScopesToo()
        {
            ILogger logger = new NullLogger();

            logger.Critical("critical {0}", 1);
            logger.Error(new InvalidOperationException("error"), "error");
            logger.Debug(new TextLogMessage("debug"));
            logger.InfoSurroundedWithNewLines("info");

            // No target exists to inspect, so the child's type is the only assertion.
            Assert.IsType<NullLogger>(logger.GetLoggerChildScope("child"));
        }
    }
}
