/*
 * Builds the sample platform through the JADE configurator from a temporary platform.xml, attaches
 * a recording monitor, and checks that an agent can enter the institution and that the monitor
 * hears it. Each test instance gets its own temp folder holding a copy of the sample Uruk.xml. The
 * constructor loads the properties, builds the platform and adds the monitor before any test calls
 * start, and Dispose stops and resets the platform afterwards. Recorder collects events arriving
 * from the platform's threads and polls for them. Agent is a do-nothing callback target for
 * entering. The second test follows the synchronizer through start and stop, and checks that a
 * platform without a container refuses to start.
 */
using System.IO;
using System.Linq;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.onjade;
using Xunit;
using Monitored = es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace Melbevan.Ameli.Tests
{
    // The sample platform built by the JADE layer's configurator: agents enter as on the event layer.
    public class JadeLayerTests : System.IDisposable
    {
        /// <summary>
        /// Collects every monitor event into a synchronized list, because received runs on the
        /// platform's threads while the test thread reads the list.
        /// </summary>
        sealed class Recorder : java.lang.Object, MonitorEventListener
        {
            readonly java.util.List events = java.util.Collections.synchronizedList(new java.util.ArrayList());
            public void received(MonitorEvent e) { events.add(e); }
            public bool Has<T>(System.Func<T, bool> which = null)
            {
                // Polls up to 100 times with 50 ms sleeps, so a check waits about 5 seconds at
                // most. A null predicate matches any event of type T. toArray takes a fresh
                // snapshot on each pass, so the list is never iterated while it grows.
                for (int i = 0; i < 100 && !events.toArray().OfType<T>().Any(which ?? (e => true)); i++) System.Threading.Thread.Sleep(50);
                // One last check after the loop, so the result holds even when the wait ran out;
                // false when no matching event of type T arrived.
                return events.toArray().OfType<T>().Any(which ?? (e => true));
            }
        }

        /// <summary>
        /// Every AgentInterface callback is empty: the tests need an object to enter with, not
        /// reactions to its notifications.
        /// </summary>
        sealed class Agent : java.lang.Object, AgentInterface
        {
            public void currentAccessScenes(ConversationAttribute ca, WayAttribute[] ways) { }
            public void currentAccessTransitions(ConversationAttribute ca, ConversationAttribute[] transitions) { }
            public void currentSceneState(ConversationAttribute ca, string state) { }
            public void enteredAgent(ConversationAttribute ca, AgentAttribute aa) { }
            public void exitedAgent(ConversationAttribute ca, AgentAttribute aa) { }
            public void exitedEInstitution() { }
            public void exitedScene(ConversationAttribute ca) { }
            public void exitedTransition(ConversationAttribute ca) { }
            public void exitSceneFailed(ConversationAttribute ca, Reason r) { }
            public void movedToScene(ConversationAttribute from, ConversationAttribute to, string fromState, string toState, AgentAttribute[] agents) { }
            public void moveToScenesFailed(ConversationAttribute ca, WayAttribute[] ways, Reason r) { }
            public void movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) { }
            public void moveToTransitionFailed(ConversationAttribute ca, string to, AgentAttribute[] agents, Reason r) { }
            public void joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) { }
            public void joinToTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason r) { }
            public void receivedSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) { }
            public void saidSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) { }
            public void saySceneMessageFailed(ConversationAttribute ca, SceneMessage sm, Reason r) { }
            public void sceneTimeout(ConversationAttribute ca, string fromState, string toState) { }
            public void stayAndGoSceneFailed(ConversationAttribute ca, Reason r) { }
            public void stayedAndGoneScene(ConversationAttribute ca, ConversationAttribute gone) { }
            public void currentPossibleMessages(ConversationAttribute ca, SceneMessage[] messages) { }
            public void movedToSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initial, string state, AgentAttribute[] agents) { }
            public void exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, string state, AgentAttribute[] agents) { }
            public void sceneNodeTimeout(ConversationAttribute ca) { }
            public void subPerformativeStructureNodeTimeout(ConversationAttribute ca, string state) { }
            public void normativePositionAdded(NormativePosition np) { }
            public void normativePositionRemoved(NormativePosition np) { }
        }

        readonly Recorder monitor = new Recorder();
        readonly Platform platform;

        public JadeLayerTests()
        {
            // A unique folder per test instance keeps runs from sharing or overwriting each
            // other's files.
            var dir = Path.Combine(Path.GetTempPath(), "jade22-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The specification is copied beside platform.xml because the platform file names it
            // only as Uruk.xml.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            File.WriteAllText(Path.Combine(dir, "platform.xml"),
                "<platform name=\"UrukPlatform\"><federation name=\"UrukFederation\"><eInstitution name=\"Uruk\">" +
                "<specification>Uruk.xml</specification></eInstitution></federation></platform>");
            var properties = new PlatformProperties();
            // The assert stops the constructor here if load reports failure, before build runs on
            // incomplete properties.
            Assert.True(properties.load(Path.Combine(dir, "platform.xml")));
            platform = new JADEConfigurator().build(properties);
            // Added before any start, so the monitor sees events from the platform's start onward;
            // the name matches the platform name in the XML.
            platform.add(new DefaultPlatformMonitor("UrukPlatform", monitor));
        }

        public void Dispose()
        {
            // Runs after every test, including the one that has already stopped the institution
            // itself.
            platform.stop();
            platform.reset();
        }

        /// <summary>
        /// The names must match the federation and institution names written in platform.xml above.
        /// </summary>
        EInstitution Uruk() => platform.getFederation("UrukFederation").getEInstitution("Uruk");

        [Fact]
        public void AgentEntersTheInstitutionAndTheMonitorHearsIt()
        {
            Assert.True(platform.start());
            Assert.True(Uruk().isRunning());

            // The helper comes from the running platform's profile, so it is built only after
            // start.
            PlatformHelper helper = platform.getProfile().buildHelper();
            // The agent enters step by step, platform, then federation, then institution, taking
            // the FisherMan role there.
            Assert.True(helper.enterPlatform("bob"));
            Assert.True(helper.enterFederation("UrukFederation"));
            Assert.NotNull(helper.enterEInstitution("UrukFederation", "Uruk", new Agent(), "FisherMan"));

            // bob is then the institution's only player.
            Assert.Equal(new[] { "bob" }, Uruk().getPlayers());
            // Without a predicate this waits for any entry event of that type.
            Assert.True(monitor.Has<Monitored.EnteredAgentPerformativeStructureEvent>());
            // The scenes the institution's manager creates reach the monitor through its monitor manager.
            Assert.True(monitor.Has<Monitored.StartedSceneEvent>(e => e.getConversation().getName() == "InitRoles"));
        }

        // The institution is synchronized with its platform while it runs and withdrawn when it stops;
        // without a JADE container the platform doesn't start at all.
        [Fact]
        public void InstitutionIsSynchronizedWhileItRunsAndNotWithoutContainer()
        {
            Assert.True(platform.start());
            // The cast reaches getSynchronizer; the platform synchronizer keys the institution by
            // its full name, federation and institution joined by a dot.
            var synchronizer = ((DefaultJADEEInstitution) Uruk()).getSynchronizer().getPlatformSynchronizer();
            Assert.True(synchronizer.isSynchronized("UrukFederation.Uruk"));

            // Only the institution stops; the platform keeps running.
            Assert.True(Uruk().stop());
            Assert.False(Uruk().isRunning());
            Assert.False(synchronizer.isSynchronized("UrukFederation.Uruk"));
            // enter on a stopped institution returns null instead of an entry.
            Assert.Null(Uruk().enter(new Agent(), new AgentAttribute("carol", "FisherMan")));

            // A service built with a null container; start must return false.
            var noContainer = new JADEPlatform(new JADEService((object) null));
            Assert.False(noContainer.start());
        }
    }
}
