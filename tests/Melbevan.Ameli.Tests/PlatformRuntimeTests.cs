/*
 * Checks how the event-layer configurator builds a platform from a temporary platform XML. The
 * built platform must start its federation and institution and report them to a monitor. A service
 * named by class must be created and configured with its arguments, and an unknown class must
 * throw. Load writes a platform file with the given service elements spliced in before the
 * federation, and loads it. RecordingService is public, with a public args field, so the
 * configurator can create it from its class name and the test can read back what configure
 * received. Events collects monitor events in a synchronized list that is read under its lock.
 */
using System.IO;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    // A service named in the platform XML by its class name.
    public class RecordingService : java.lang.Object, Service, Configurable
    {
        /// <summary>
        /// Holds the arguments from the last configure call.
        /// </summary>
        public string[] args;
        /// <summary>
        /// Returns false for an empty argument list, true otherwise.
        /// </summary>
        public bool configure(string[] args) { this.args = args; return args.Length > 0; }
        /// <summary>
        /// No profile is returned; the service test only builds the platform, never starts it.
        /// </summary>
        public ServiceProfile start() { return null; }
        public void stop() { }
        public void reset() { }
    }

    public class PlatformRuntimeTests
    {
        class Events : java.lang.Object, MonitorEventListener
        {
            public readonly java.util.List list = java.util.Collections.synchronizedList(new java.util.ArrayList());
            public void received(MonitorEvent e) { list.add(e); }
            /// <summary>
            /// Locks the list while copying it, so the snapshot can't race with received; true on
            /// the first event of type T.
            /// </summary>
            public bool Has<T>() { lock (list) { foreach (var e in list.toArray()) if (e is T) return true; } return false; }
        }

        /// <summary>
        /// services is raw XML placed inside the platform element before the federation; an empty
        /// string gives a platform with no service.
        /// </summary>
        static PlatformProperties Load(string services)
        {
            var dir = Path.Combine(Path.GetTempPath(), "plat11-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            File.WriteAllText(Path.Combine(dir, "platform.xml"),
                "<platform name=\"UrukPlatform\">" + services +
                "<federation name=\"UrukFederation\"><eInstitution name=\"Uruk\"><specification>Uruk.xml</specification></eInstitution></federation></platform>");
            var props = new PlatformProperties();
            Assert.True(props.load(Path.Combine(dir, "platform.xml")));
            return props;
        }

        [Fact]
        public void BuiltPlatformStartsItsFederationAndInstitutionAndTellsItsMonitor()
        {
            var platform = new EventConfigurator().build(Load(""));
            var events = new Events();
            // The monitor is given a null name here.
            platform.add(new DefaultPlatformMonitor(null, events));

            Assert.True(platform.start());
            try
            {
                // Waits up to about 5 s (100 × 50 ms), but only for the institution event; the
                // platform and federation events are then checked without waiting.
                for (int i = 0; i < 100 && !events.Has<StartedEInstitutionEvent>(); i++)
                    Thread.Sleep(50);
                Assert.True(events.Has<StartedPlatformEvent>());
                Assert.True(events.Has<StartedFederationEvent>());
                Assert.True(events.Has<StartedEInstitutionEvent>());
                Assert.True(platform.getFederation("UrukFederation").getEInstitution("Uruk").isRunning());
            }
            finally
            {
                // stop sits in finally so a failed assert doesn't leave the platform running.
                platform.stop();
            }
            // Checked after stop without any wait, so the finished event must already be recorded
            // when stop returns.
            Assert.True(events.Has<FinishedPlatformEvent>());
        }

        [Fact]
        public void ServiceNamedByClassIsCreatedAndConfiguredWithItsArguments()
        {
            var platform = new EventConfigurator().build(Load(
                "<service class=\"Melbevan.Ameli.Tests.RecordingService\"><arg>-port</arg><arg>0</arg></service>"));

            // Assert.Single fails unless exactly one service was built, and IsType requires that
            // exact class.
            var service = Assert.IsType<RecordingService>(Assert.Single(platform.getServices()));
            Assert.Equal(new[] { "-port", "0" }, service.args);
        }

        [Fact]
        public void UnknownServiceClassFailsWithClassNotFound()
        {
            var props = Load("<service class=\"no.such.Service\"/>");

            // The exception comes from build, not from Load, which accepted the unknown class
            // name.
            var e = Assert.Throws<java.lang.ClassNotFoundException>(() => new EventConfigurator().build(props));
            Assert.Contains("no.such.Service", e.getMessage());
        }
    }
}
