/*
 * Checks that a class logger sends a formatted warning, with its level and logger name, to a
 * memory target on the shared LogManager. It also checks that listing the logger's source in the
 * target's FilterOut drops later events.
 */
using System.Collections.Generic;
using SLog;
using Xunit;

namespace SLog.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void LoggerAnnouncesToTargetsHonouringSourceFilters()
        {
            var seen = new List<LogEventInfo>();
            var target = new MemoryTarget();
            target.Logged += seen.Add;
            LogManager.Targets.Add(target);
            try
            {
                var log = LogManager.GetCurrentClassLogger();
                log.Source = "bob";
                log.Warn("moved to {0}", "W0");
                Assert.Single(seen);
                Assert.Equal(LogLevel.Warn, seen[0].Level);
                Assert.Equal("moved to W0", seen[0].FormattedMessage);
                Assert.Equal(typeof(LoggingTests).FullName, seen[0].LoggerName);

                target.FilterOut.Add("bob");
                log.Info("dropped");
                // There is still one event because the Info call from source bob was filtered out.
                Assert.Single(seen);
            }
            finally
            {
                // Removing the target keeps it off the process-wide list for later tests.
                LogManager.Targets.Remove(target);
            }
        }
    }
}
