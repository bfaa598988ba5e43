/*
 * Runs the sample Uruk institution in process and enters it as agent bob. The constructor writes a
 * platform.xml into a fresh temporary directory and starts the platform with a monitor that
 * records every monitor event. It then has bob enter the platform and the federation, so each test
 * only has to call enterEInstitution. One test checks that entry succeeds, that the monitor
 * reports the four entry events in order, and that exiting a scene the agent is not in fails. The
 * other checks that an unknown role is refused while bob stays in the federation and can retry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using Xunit;
using Monitored = es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace Melbevan.Ameli.Tests
{
    // An agent entering the sample institution through the agent API: platform, federation, then
    // the institution with a role.
    public class EInstitutionEnterTests : System.IDisposable
    {
        /// <summary>
        /// Monitor events may arrive on other threads, so adds are locked and Now returns a copy
        /// the test can iterate without holding the lock.
        /// </summary>
        sealed class Recorder : java.lang.Object, MonitorEventListener
        {
            readonly List<MonitorEvent> events = new List<MonitorEvent>();
            public void received(MonitorEvent e) { lock (events) events.Add(e); }
            public List<MonitorEvent> Now() { lock (events) return events.ToList(); }
        }

        // The agent: what the institution tells it is kept by callback name.
        sealed class Agent : java.lang.Object, AgentInterface
        {
            /// <summary>
            /// Keeps callback names in arrival order, duplicates included; Tell locks the list
            /// since callbacks may come from other threads.
            /// </summary>
            public readonly List<string> Told = new List<string>();
            void Tell(string callback) { lock (Told) Told.Add(callback); }
            public void currentAccessScenes(ConversationAttribute ca, WayAttribute[] ways) => Tell("currentAccessScenes");
            public void currentAccessTransitions(ConversationAttribute ca, ConversationAttribute[] transitions) => Tell("currentAccessTransitions");
            public void currentSceneState(ConversationAttribute ca, string state) => Tell("currentSceneState");
            public void enteredAgent(ConversationAttribute ca, AgentAttribute aa) => Tell("enteredAgent");
            public void exitedAgent(ConversationAttribute ca, AgentAttribute aa) => Tell("exitedAgent");
            public void exitedEInstitution() => Tell("exitedEInstitution");
            public void exitedScene(ConversationAttribute ca) => Tell("exitedScene");
            public void exitedTransition(ConversationAttribute ca) => Tell("exitedTransition");
            public void exitSceneFailed(ConversationAttribute ca, Reason r) => Tell("exitSceneFailed");
            public void movedToScene(ConversationAttribute from, ConversationAttribute to, string fromState, string toState, AgentAttribute[] agents) => Tell("movedToScene");
            public void moveToScenesFailed(ConversationAttribute ca, WayAttribute[] ways, Reason r) => Tell("moveToScenesFailed");
            public void movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) => Tell("movedToTransition");
            public void moveToTransitionFailed(ConversationAttribute ca, string to, AgentAttribute[] agents, Reason r) => Tell("moveToTransitionFailed");
            public void joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) => Tell("joinedToTransition");
            public void joinToTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason r) => Tell("joinToTransitionFailed");
            public void receivedSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) => Tell("receivedSceneMessage");
            public void saidSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) => Tell("saidSceneMessage");
            public void saySceneMessageFailed(ConversationAttribute ca, SceneMessage sm, Reason r) => Tell("saySceneMessageFailed");
            public void sceneTimeout(ConversationAttribute ca, string fromState, string toState) => Tell("sceneTimeout");
            public void stayAndGoSceneFailed(ConversationAttribute ca, Reason r) => Tell("stayAndGoSceneFailed");
            public void stayedAndGoneScene(ConversationAttribute ca, ConversationAttribute gone) => Tell("stayedAndGoneScene");
            public void currentPossibleMessages(ConversationAttribute ca, SceneMessage[] messages) => Tell("currentPossibleMessages");
            public void movedToSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initial, string state, AgentAttribute[] agents) => Tell("movedToSubPerformativeStructure");
            public void exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, string state, AgentAttribute[] agents) => Tell("exitedSubPerformativeStructure");
            public void sceneNodeTimeout(ConversationAttribute ca) => Tell("sceneNodeTimeout");
            public void subPerformativeStructureNodeTimeout(ConversationAttribute ca, string state) => Tell("subPerformativeStructureNodeTimeout");
            public void normativePositionAdded(NormativePosition np) => Tell("normativePositionAdded");
            public void normativePositionRemoved(NormativePosition np) => Tell("normativePositionRemoved");
        }

        readonly Recorder monitor = new Recorder();
        readonly Platform platform;
        readonly PlatformHelper helper;

        public EInstitutionEnterTests()
        {
            var dir = Path.Combine(Path.GetTempPath(), "inst13-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            File.WriteAllText(Path.Combine(dir, "platform.xml"),
                "<platform name=\"UrukPlatform\"><federation name=\"UrukFederation\"><eInstitution name=\"Uruk\">" +
                "<specification>Uruk.xml</specification></eInstitution></federation></platform>");
            var properties = new PlatformProperties();
            Assert.True(properties.load(Path.Combine(dir, "platform.xml")));
            platform = new EventConfigurator().build(properties);
            // The monitor is added before start so the entry events caused by the calls below are
            // captured.
            platform.add(new DefaultPlatformMonitor("UrukPlatform", monitor));
            Assert.True(platform.start());

            // The helper built from the started platform's profile carries bob through platform
            // and federation entry; both tests then enter the institution through this same
            // helper.
            helper = platform.getProfile().buildHelper();
            Assert.True(helper.enterPlatform("bob"));
            Assert.True(helper.enterFederation("UrukFederation"));
        }

        // The agents never leave here: reset drops them, so the institution's stopping thread ends.
        public void Dispose()
        {
            platform.stop();
            platform.reset();
        }

        /// <summary>
        /// Looks the institution up through the federation on every call, so each assertion sees
        /// its state at that moment.
        /// </summary>
        EInstitution Uruk() => platform.getFederation("UrukFederation").getEInstitution("Uruk");

        /// <summary>
        /// Polls the recorder every 50 ms, at most 100 times (about 5 seconds), until done holds
        /// for a snapshot; a fresh snapshot is returned whether or not done was reached, and
        /// callers assert on it.
        /// </summary>
        List<MonitorEvent> Monitored(System.Func<List<MonitorEvent>, bool> done)
        {
            for (int i = 0; i < 100 && !done(monitor.Now()); i++) System.Threading.Thread.Sleep(50);
            return monitor.Now();
        }

        [Fact]
        public void FisherManEntersAndTheMonitorReportsItInOrder()
        {
            var agent = new Agent();
            // Returns the institution's interface on success; the institution's callbacks for bob
            // go to agent.
            EInstitutionInterface institution = helper.enterEInstitution("UrukFederation", "Uruk", agent, "FisherMan");

            Assert.NotNull(institution);
            Assert.True(Uruk().isPlaying("bob"));
            Assert.Equal(new[] { "bob" }, Uruk().getPlayers());
            // Waits for the performative structure entry event, then keeps only event types whose
            // name starts with EnteredAgent, so other monitor events do not disturb the order
            // check.
            var events = Monitored(m => m.OfType<Monitored.EnteredAgentPerformativeStructureEvent>().Any());
            Assert.Equal(new[] { typeof(Monitored.EnteredAgentPlatformEvent), typeof(Monitored.EnteredAgentFederationEvent),
                    typeof(Monitored.EnteredAgentEInstitutionEvent), typeof(Monitored.EnteredAgentPerformativeStructureEvent) },
                events.Where(e => e.GetType().Name.StartsWith("EnteredAgent")).Select(e => e.GetType()).ToArray());
            var entered = events.OfType<Monitored.EnteredAgentPerformativeStructureEvent>().Single();
            Assert.Equal("bob", entered.getAgent());
            Assert.Equal("UrukPS", entered.getPerformativeStructureRef().getName());

            // The agent starts at the initial node: acting from a scene it isn't in is refused at once.
            var elsewhere = new ConversationAttribute(0, "InitRoles", "InitRolesProtocol", Uruk().getInitialNode().getPerformativeStructure());
            institution.exitScene(elsewhere);
            // Told is checked right after the call with no wait, so the failure callback has to be
            // made during exitScene.
            Assert.Contains("exitSceneFailed", agent.Told);
        }

        [Fact]
        public void RoleTheInstitutionDoesNotHaveIsRefused()
        {
            // Sailor is not a role the institution has, so enterEInstitution returns null instead
            // of an interface.
            Assert.Null(helper.enterEInstitution("UrukFederation", "Uruk", new Agent(), "Sailor"));

            // The failed entry leaves bob outside the institution but still in the federation, so
            // the retry needs no new federation entry.
            Assert.False(Uruk().isPlaying("bob"));
            Assert.True(platform.getFederation("UrukFederation").isPlaying("bob"));
            // A second try with a role it has still gets in.
            Assert.NotNull(helper.enterEInstitution("UrukFederation", "Uruk", new Agent(), "FisherMan"));
        }
    }
}
