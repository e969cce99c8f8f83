/*
 * Checks the SDK's log4net setup with appenders that write to memory. The first test adds text
 * appenders to loggers in the repository log4net keys to CommonLoggerManager's assembly. It then
 * calls Logging.Init with no interceptor, which hash-chains the lines of appenders named
 * Renlavan.SDK*, and calls Init again with a RecordingInterceptor to check that lines reach it and
 * are no longer hash-prefixed. The second test builds an SdkLogger with a level per category and
 * uses a MemoryAppender on the feed's parent logger to see which messages passed. AddAppender
 * returns the StringWriter that Lines later reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using Renlavan.SDK.Common;
using Renlavan.SDK.ReliableLog;
using Renlavan.SDK.Services.RateLimiter;
using Renlavan.SDK.Services.SdkConfiguration;
using Renlavan.SDK.Services.SdkLogger;
using Xunit;

namespace Renlavan.SDK.Tests
{
    // with the Sdk tests: their Logging.Init would replace the converters this test installs
    [Collection("Sdk")]
    public class LoggingTests
    {
        [Fact]
        public void InitHashChainsTheSdkAppendersThenHandsEveryLineToTheInterceptor()
        {
            // Init installs its converters on every appender it finds, so both steps run in this one test, in order
            var hashed = AddAppender("Renlavan.SDK.Test.Hashed", "Renlavan.SDK.LoggingTest.Hashed");
            // Both appenders hang on the same logger, so each line reaches both and only the
            // appender's name decides whether it is hashed.
            var plain = AddAppender("Test.Plain", "Renlavan.SDK.LoggingTest.Hashed");
            // Init with null takes the path without an interceptor, under which the Renlavan.SDK*
            // appenders get the hash-chaining converters.
            Logging.Init(null);
            var log = CommonLoggerManager.GetLogger("Renlavan.SDK.LoggingTest.Hashed");
            log.Info("first line");
            // The leading and trailing spaces show that the hashed form trims the message while
            // the plain appender keeps it as logged.
            log.Warn("  second line ");

            // The expected chain is rebuilt from the same starting state: each line's state is
            // Hash(LOG_PREFIX + previous state + trimmed message) and the line reads "|state|
            // message", so the second hash depends on the first.
            var state = Utils.GetInitState();
            var lines = Lines(hashed);
            Assert.Equal(2, lines.Length);
            // Zip pairs each written line with its trimmed message in order; the Length check
            // above ensures there is no extra line that Zip would ignore.
            foreach (var pair in lines.Zip(new[] { "first line", "second line" }, Tuple.Create))
            {
                state = Utils.Hash(Utils.LOG_PREFIX + state + pair.Item2);
                Assert.Equal("|" + state + "| " + pair.Item2, pair.Item1);
            }
            // an appender not named Renlavan.SDK* is left alone
            Assert.Equal(new[] { "first line", "  second line " }, Lines(plain));

            // This gives the second Init an appender on the Renlavan.SDK logger, whose descendants
            // include the test logger and, by its namespace, RateGate's logger.
            AddAppender("Renlavan.SDK.Test.Intercepted", "Renlavan.SDK");
            var interceptor = new RecordingInterceptor();
            Logging.Init(interceptor);
            // Creating the gate is enough: its constructor logs the line checked below, and the
            // using block disposes it at once.
            using (new RateGate("intercepted-gate", 1, TimeSpan.FromSeconds(1)))
            {
            }
            log.Error("third line");

            // Interceptor lines read "LEVEL logger message"; Single also requires that exactly one
            // recorded line mentions the gate, and the period is TimeSpan's default text for one
            // second.
            Assert.Equal("INFO " + typeof(RateGate).FullName + " Creating RateGate intercepted-gate, 1 occurrences per 00:00:01",
                interceptor.Lines.Single(l => l.Contains("intercepted-gate")));
            Assert.Contains("ERROR Renlavan.SDK.LoggingTest.Hashed third line", interceptor.Lines);
            // with an interceptor the lines are written as they are
            Assert.Equal("third line", Lines(hashed).Last());
        }

        [Fact]
        public void SdkLoggerWritesEachCategoryFromItsLevelUp()
        {
            var appender = new MemoryAppender { Name = "Test.Levels" };
            // Attaching to Renlavan.SDK.levels, the parent of each category logger of the feed
            // named levels, catches every category in one appender.
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(CommonLoggerManager).Assembly);
            ((Logger)hierarchy.GetLogger("Renlavan.SDK.levels")).AddAppender(appender);
            hierarchy.Configured = true;
            // Traffic passes from Warn, alert from Debug and client interaction from Error; the
            // configuration level is left unset.
            var logger_data = new LoggerData
            {
                LoggingFeedName = "levels",
                TrafficLogLevel = Level.Warn,
                AlertLogLevel = Level.Debug,
                ClientInteractionLogLevel = Level.Error,
            };
            var sdk_logger = new SdkLogger(TestConfig.FromXml("<Sdk/>"), logger_data, null);

            // Most categories get one message below and one at or above their level; for example,
            // traffic Info is below Warn and is dropped, while traffic Warn is written.
            sdk_logger.LogTraffic(Level.Info, "traffic info");
            sdk_logger.LogTraffic(Level.Warn, "traffic warn");
            sdk_logger.LogAlert(Level.Debug, "alert debug");
            sdk_logger.LogClientInteraction(Level.Warn, "client warn");
            // The duration is written after the message as " (5 ms)", as the expected event shows.
            sdk_logger.LogClientInteraction(Level.Error, "client error", TimeSpan.FromMilliseconds(5));
            // With no configuration level set, debug is dropped and info is written in this setup.
            sdk_logger.LogConfiguration(Level.Debug, "configuration debug");
            sdk_logger.LogConfiguration(Level.Info, "configuration info");

            // MemoryAppender keeps events in the order they were logged, so the array comparison
            // also checks order.
            var events = appender.GetEvents().Select(e => e.LoggerName + " " + e.Level + " " + e.RenderedMessage);
            Assert.Equal(new[]
            {
                "Renlavan.SDK.levels.TRAFFIC WARN traffic warn",
                "Renlavan.SDK.levels.ALERT DEBUG alert debug",
                "Renlavan.SDK.levels.CLIENT_INTERACTION ERROR client error (5 ms)",
                "Renlavan.SDK.levels.CONFIGURATION INFO configuration info",
            }, events);
            // Info is below traffic's Warn, matching the dropped line, while Debug is enabled for
            // alert.
            Assert.False(sdk_logger.IsInfoEnabled(SdkLogAppenderType.TRAFFIC));
            Assert.True(sdk_logger.IsDebugEnabled(SdkLogAppenderType.ALERT));
        }

        /// <summary>
        /// Builds a text appender that writes only the message and a newline into a new
        /// StringWriter, activates it so its layout and writer take effect, attaches it to the
        /// named logger and returns the writer for reading back.
        /// </summary>
        private static StringWriter AddAppender(string name, string logger_name)
        {
            var writer = new StringWriter();
            var layout = new PatternLayout("%m%n");
            var appender = new TextWriterAppender { Name = name, Layout = layout, Writer = writer };
            appender.ActivateOptions();
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(CommonLoggerManager).Assembly);
            ((Logger)hierarchy.GetLogger(logger_name)).AddAppender(appender);
            // Marks the hierarchy as configured now that appenders have been added in code.
            hierarchy.Configured = true;
            return writer;
        }

        private static string[] Lines(StringWriter writer)
        {
            // Trailing newlines are cut first so that the last %n leaves no empty final element,
            // and the optional \r accepts both newline styles; an empty writer gives one empty
            // string.
            return Regex.Split(writer.ToString().TrimEnd('\r', '\n'), "\r?\n");
        }

        /// <summary>
        /// Records each intercepted event as "LEVEL logger message" and ignores the exception; the
        /// lock guards the list against logging from other threads, and Lines returns a copy that
        /// callers can enumerate while logging goes on.
        /// </summary>
        private sealed class RecordingInterceptor : ILogInterceptor
        {
            private readonly List<string> m_lines = new List<string>();

            public IEnumerable<string> Lines
            {
                get
                {
                    lock (m_lines)
                    {
                        return m_lines.ToList();
                    }
                }
            }

            public void Log(string level, string logger, string message, Exception ex)
            {
                lock (m_lines)
                {
                    m_lines.Add(level + " " + logger + " " + message);
                }
            }
        }
    }
}
