/*
 * Runs the sample Uruk institution in process and walks agent bob, as FisherMan, from the initial
 * node through the goInitCitizen transition into a new InitRoles scene, where it speaks. Results
 * come back two ways: callbacks recorded by Agent, which the test waits on, and monitor events
 * recorded by Recorder, which are polled. Each step waits for its callback before the next call,
 * because the next call needs the conversation attribute that callback carries. The constructor
 * starts a fresh platform from a generated platform.xml and Dispose stops it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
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
    // The sample institution run in process: a FisherMan goes root -> goInitCitizen -> InitRoles
    // and speaks in the scene.
    public class InstitutionSceneRunTests : System.IDisposable
    {
        // The agent keeps what it is told, by callback name, with the conversation it concerns.
        sealed class Agent : java.lang.Object, AgentInterface
        {
            /// <summary>
            /// Each entry holds the callback name, the conversation it concerns (the destination
            /// for moves) and one detail, such as the new state, the message or the reason.
            /// </summary>
            readonly List<(string, ConversationAttribute, object)> told = new List<(string, ConversationAttribute, object)>();
            /// <summary>
            /// PulseAll wakes any Wait blocked on the list so it checks again for its callback.
            /// </summary>
            void Tell(string callback, ConversationAttribute ca, object detail = null) { lock (told) { told.Add((callback, ca, detail)); System.Threading.Monitor.PulseAll(told); } }
            public (ConversationAttribute, object) Wait(string callback)
            {
                lock (told)
                {
                    // Waits up to 100 times for 100 ms, about 10 seconds; Monitor.Wait releases
                    // the lock while blocked so Tell can add. The last matching entry is returned,
                    // so a repeated callback gives the newest one.
                    for (int i = 0; i < 100 && !told.Any(t => t.Item1 == callback); i++) System.Threading.Monitor.Wait(told, 100);
                    var found = told.LastOrDefault(t => t.Item1 == callback);
                    // With no match, LastOrDefault yields a default tuple with a null name, and
                    // the failure message lists everything told so far.
                    Assert.True(found.Item1 == callback, callback + " not told; told: " + string.Join(", ", told.Select(t => t.Item1 + " " + t.Item3)));
                    return (found.Item2, found.Item3);
                }
            }
            public void currentAccessScenes(ConversationAttribute ca, WayAttribute[] ways) => Tell("currentAccessScenes", ca, ways);
            public void currentAccessTransitions(ConversationAttribute ca, ConversationAttribute[] transitions) => Tell("currentAccessTransitions", ca, transitions);
            public void currentSceneState(ConversationAttribute ca, string state) => Tell("currentSceneState", ca, state);
            public void enteredAgent(ConversationAttribute ca, AgentAttribute aa) => Tell("enteredAgent", ca);
            public void exitedAgent(ConversationAttribute ca, AgentAttribute aa) => Tell("exitedAgent", ca);
            public void exitedEInstitution() => Tell("exitedEInstitution", null);
            public void exitedScene(ConversationAttribute ca) => Tell("exitedScene", ca);
            public void exitedTransition(ConversationAttribute ca) => Tell("exitedTransition", ca);
            public void exitSceneFailed(ConversationAttribute ca, Reason r) => Tell("exitSceneFailed", ca, r);
            /// <summary>
            /// Records the destination conversation and its new state, which the test reads as the
            /// InitRoles scene and START.
            /// </summary>
            public void movedToScene(ConversationAttribute from, ConversationAttribute to, string fromState, string toState, AgentAttribute[] agents) => Tell("movedToScene", to, toState);
            public void moveToScenesFailed(ConversationAttribute ca, WayAttribute[] ways, Reason r) => Tell("moveToScenesFailed", ca, r);
            public void movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) => Tell("movedToTransition", to);
            public void moveToTransitionFailed(ConversationAttribute ca, string to, AgentAttribute[] agents, Reason r) => Tell("moveToTransitionFailed", ca, r);
            public void joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents) => Tell("joinedToTransition", to);
            public void joinToTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason r) => Tell("joinToTransitionFailed", to, r);
            public void receivedSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) => Tell("receivedSceneMessage", ca, sm);
            public void saidSceneMessage(ConversationAttribute ca, SceneMessage sm, string agent, string role) => Tell("saidSceneMessage", ca, sm);
            public void saySceneMessageFailed(ConversationAttribute ca, SceneMessage sm, Reason r) => Tell("saySceneMessageFailed", ca, r);
            public void sceneTimeout(ConversationAttribute ca, string fromState, string toState) => Tell("sceneTimeout", ca, toState);
            public void stayAndGoSceneFailed(ConversationAttribute ca, Reason r) => Tell("stayAndGoSceneFailed", ca, r);
            public void stayedAndGoneScene(ConversationAttribute ca, ConversationAttribute gone) => Tell("stayedAndGoneScene", ca);
            public void currentPossibleMessages(ConversationAttribute ca, SceneMessage[] messages) => Tell("currentPossibleMessages", ca, messages);
            public void movedToSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initial, string state, AgentAttribute[] agents) => Tell("movedToSubPerformativeStructure", to);
            public void exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, string state, AgentAttribute[] agents) => Tell("exitedSubPerformativeStructure", to);
            public void sceneNodeTimeout(ConversationAttribute ca) => Tell("sceneNodeTimeout", ca);
            public void subPerformativeStructureNodeTimeout(ConversationAttribute ca, string state) => Tell("subPerformativeStructureNodeTimeout", ca, state);
            public void normativePositionAdded(NormativePosition np) => Tell("normativePositionAdded", null);
            public void normativePositionRemoved(NormativePosition np) => Tell("normativePositionRemoved", null);
        }

        sealed class Recorder : java.lang.Object, MonitorEventListener
        {
            readonly List<MonitorEvent> events = new List<MonitorEvent>();
            public void received(MonitorEvent e) { lock (events) events.Add(e); }
            /// <summary>
            /// Polls every 50 ms, up to 100 times (about 5 seconds), for the first event of type T
            /// that which accepts; on timeout it fails with the names of all events seen, and the
            /// final return is not reached because Assert.True(false, ...) throws.
            /// </summary>
            public T Wait<T>(System.Func<T, bool> which) where T : class, MonitorEvent
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (events) { var found = events.OfType<T>().FirstOrDefault(which); if (found != null) return found; }
                    Thread.Sleep(50);
                }
                lock (events) Assert.True(false, typeof(T).Name + " not monitored; monitored: " + string.Join(", ", events.Select(e => e.GetType().Name)));
                return null;
            }
        }

        readonly Recorder monitor = new Recorder();
        readonly Platform platform;

        public InstitutionSceneRunTests()
        {
            var dir = Path.Combine(Path.GetTempPath(), "eng14-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            File.WriteAllText(Path.Combine(dir, "platform.xml"),
                "<platform name=\"UrukPlatform\"><federation name=\"UrukFederation\"><eInstitution name=\"Uruk\">" +
                "<specification>Uruk.xml</specification></eInstitution></federation></platform>");
            var properties = new PlatformProperties();
            Assert.True(properties.load(Path.Combine(dir, "platform.xml")));
            platform = new EventConfigurator().build(properties);
            // The monitor is added before start so no event of the run is missed.
            platform.add(new DefaultPlatformMonitor("UrukPlatform", monitor));
            Assert.True(platform.start());
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test stops only the platform its own
        /// constructor started.
        /// </summary>
        public void Dispose() => platform.stop();

        /// <summary>
        /// An inform from bob in the given role to all agents in role all, with content
        /// hello("hi"); the sender role is what the scene's arc checks.
        /// </summary>
        static SceneMessage Hello(string role) =>
            new SceneMessage("inform", new AgentAttribute("bob", role), new AgentAttribute("all", "all"), new ContentFunction("hello", new object[] { "hi" }));

        [Fact]
        public void FisherManReachesInitRolesAndItsMessageMovesTheSceneToW0()
        {
            PlatformHelper helper = platform.getProfile().buildHelper();
            Assert.True(helper.enterPlatform("bob"));
            Assert.True(helper.enterFederation("UrukFederation"));
            var agent = new Agent();
            EInstitutionInterface institution = helper.enterEInstitution("UrukFederation", "Uruk", agent, "FisherMan");
            // The initial node is read from the running institution; it is the source of the first
            // move.
            ConversationAttribute root = platform.getFederation("UrukFederation").getEInstitution("Uruk").getInitialNode();

            // The move's result arrives as a movedToTransition callback carrying the transition's
            // conversation, which is the source of the next move.
            institution.moveToTransition(root, "goInitCitizen", null);
            ConversationAttribute transition = agent.Wait("movedToTransition").Item1;
            Assert.Equal("goInitCitizen", transition.getName());
            // WayAttribute.NEW asks to enter a new InitRoles scene as FisherMan.
            institution.moveToScenes(transition, new[] { new WayAttribute(WayAttribute.NEW, "FisherMan", "InitRoles", null, null) });
            var (scene, state) = agent.Wait("movedToScene");
            Assert.Equal("InitRoles", scene.getName());
            Assert.Equal("START", state);

            // A message with a sender role the arc START -> W0 doesn't allow is refused (the refusal
            // reaches the monitors; the agent's scene filter only passes its own role's messages).
            institution.saySceneMessage(scene, Hello("Citizen"));
            // Any SayMessageFailedEvent is accepted, which is enough because only this message has
            // been refused so far.
            Assert.Equal(Reason.BAD_SENDER_ROLE, monitor.Wait<Monitored.SayMessageFailedEvent>(e => true).getReason().getCode());
            institution.saySceneMessage(scene, Hello("FisherMan"));
            agent.Wait("saidSceneMessage");
            // After saidSceneMessage is told, the first SaidMessageEvent must report the scene in
            // state W0.
            Assert.Equal("W0", monitor.Wait<Monitored.SaidMessageEvent>(e => true).getState());
            // The test ends only once exitedScene is told, so the scene exit has completed before
            // Dispose stops the platform.
            institution.exitScene(scene);
            agent.Wait("exitedScene");
        }
    }
}
