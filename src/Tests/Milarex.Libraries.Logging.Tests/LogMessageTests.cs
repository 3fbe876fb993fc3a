/*
 * Checks how TextLogMessage and ExceptionLogMessage build their text, how the exception message
 * gathers stack traces down inner and aggregate exceptions, and what its serializable copy keeps.
 * Exceptions are thrown and caught first so that their StackTrace is filled.
 */
using System;
using Xunit;

namespace Milarex.Libraries.Logging.Tests
{
    public class LogMessageTests
    {
        [Fact]
        public void TextLogMessageFormatsItsArgumentsOrGivesTheRawText()
        {
            Assert.Equal("a 1 b", new TextLogMessage("a {0} b", 1).Text);
            // Without arguments the text is kept raw, braces included, rather than passed through
            // formatting.
            Assert.Equal("a {0} b", new TextLogMessage("a {0} b").Text);

            // An invalid placeholder is expected not to throw: the text gets an "ErrorLog
            // exception!" prefix and still ends with the raw format.
            var badFormat = new TextLogMessage("a {x} b", 1).Text;
            Assert.StartsWith("ErrorLog exception!", badFormat);
            Assert.EndsWith("a {x} b", badFormat);
        }

        [Fact]
        public void ExceptionLogMessageJoinsTextAndCombinesStackTraces()
        {
            var inner = Thrown(new ArgumentException("inner"));
            var outer = Thrown(new InvalidOperationException("outer", inner));

            var message = new ExceptionLogMessage(outer, "failed {0}", 7);

            // The exception message's text is the formatted text, a new line, then the exception's
            // own message.
            Assert.Equal("failed 7" + Environment.NewLine + "outer", message.Text);
            Assert.StartsWith(outer.StackTrace, message.CombinedStackTrace);
            // The inner exception's part is its message, followed by a new line and its stack
            // trace.
            Assert.Contains("inner" + Environment.NewLine + inner.StackTrace, message.CombinedStackTrace);
        }

        [Fact]
        public void ExceptionLogMessageCombinesEachInnerExceptionOfAnAggregateDownTheChain()
        {
            var first = Thrown(new ArgumentException("first"));
            var deepest = Thrown(new ArgumentException("deepest"));
            var second = Thrown(new InvalidOperationException("second", deepest));

            // Each inner exception of the aggregate is combined, and the inner exception of
            // "second" is followed down as well.
            var combined = new ExceptionLogMessage(new AggregateException(first, second), "failed").CombinedStackTrace;

            Assert.Contains("first" + Environment.NewLine + first.StackTrace, combined);
            Assert.Contains("second" + Environment.NewLine + second.StackTrace, combined);
            Assert.Contains("deepest" + Environment.NewLine + deepest.StackTrace, combined);
        }

        [Fact]
        public void SerializableCopyUnpacksTheExceptionAndItsInnerException()
        {
            var inner = Thrown(new ArgumentException("inner"));
            var outer = Thrown(new InvalidOperationException("outer", inner));
            var message = new ExceptionLogMessage(outer, "failed");

            var copy = message.GenerateSerializableExceptionLogMessage();

            Assert.Equal(message.Text, copy.Text);
            Assert.Equal(message.CombinedStackTrace, copy.CombinedStackTrace);
            Assert.Equal(message.TimeStamp, copy.TimeStamp);
            Assert.Equal(message.ThreadName, copy.ThreadName);
            // The copy keeps type names and strings rather than the exception objects, both for
            // the outer exception and for its inner exception.
            Assert.Equal(typeof(InvalidOperationException).FullName, copy.ExceptionTypeFullName);
            Assert.Equal("outer", copy.ExceptionMessage);
            Assert.Equal(outer.Source, copy.ExceptionSource);
            Assert.Equal(outer.StackTrace, copy.ExceptionStackTrace);
            Assert.Equal(outer.ToString(), copy.ExceptionToString);
            Assert.True(copy.InnerExceptionPresent);
            Assert.Equal(typeof(ArgumentException).FullName, copy.InnerExceptionTypeFullName);
            Assert.Equal("inner", copy.InnerExceptionMessage);
            Assert.Equal(inner.StackTrace, copy.InnerExceptionStackTrace);
            Assert.Equal(inner.ToString(), copy.InnerExceptionToString);
        }

        [Fact]
        public void SerializableCopyOfAnExceptionWithoutInnerExceptionLeavesTheInnerFieldsEmpty()
        {
            var copy = new ExceptionLogMessage(Thrown(new InvalidOperationException("alone")), "failed")
                .GenerateSerializableExceptionLogMessage();

            // With no inner exception the flag is false and the inner strings stay null.
            Assert.False(copy.InnerExceptionPresent);
            Assert.Null(copy.InnerExceptionMessage);
        }

        /// <summary>
        /// Throwing fills in StackTrace, which stays null on an exception that was only
        /// constructed.
        /// </summary>
        private static Exception Thrown(Exception exception)
        {
            try {
                throw exception;
            } catch (Exception caught) {
                return caught;
            }
        }
    }
}
