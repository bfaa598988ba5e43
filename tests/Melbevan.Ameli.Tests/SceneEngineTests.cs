/*
 * Drives the InitRoles scene and the goInitCitizen transition of the sample specification directly
 * through their environments, with no platform. Scene loads Uruk.xml, keeps its InitRolesProtocol
 * scene type in a static field and builds a scene environment for a fixed conversation under
 * UrukPS, with an optional timer. A test can then edit that type to add a constraint or an arc,
 * and the scene it just built sees the change. Refusal runs an action that must throw an
 * EnvironmentException and returns the reason code. The tests cover role checks on entry, refused
 * messages, a timeout arc firing through a recording manager, and a player passing the transition
 * to a new scene.
 */
using System;
using System.IO;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.transition;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    // One scene of the sample institution (InitRoles, protocol START -a1-> W0) run by its environment
    // as the institution manager builds it.
    public class SceneEngineTests
    {
        static readonly string Spec = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml");

        /// <summary>
        /// A SceneManager that keeps the exchange reported by a timeout and releases the waiting
        /// test thread.
        /// </summary>
        sealed class TimeoutRecorder : SceneManager
        {
            public string Exchange;
            public readonly ManualResetEventSlim Fired = new ManualResetEventSlim();
            public TimeoutRecorder(SceneEnvironment environment) : base(environment, null) { }
            public override void timeoutSucceed(string state, string exchange) { Exchange = exchange; Fired.Set(); }
        }

        /// <summary>
        /// Replaced by each Scene call with a freshly loaded type, the same object the new
        /// environment uses, so edits made after the call reach that scene.
        /// </summary>
        static SceneType type;

        static DefaultSceneEnvironment Scene(SceneTimeoutTimer timer = null)
        {
            ElectronicInstitution ei = new XMLEInstitutionFormatter().load(Spec);
            PerformativeStructure ps = ei.getPerformativeStructure("UrukPS");
            type = ei.getSceneType("InitRolesProtocol");
            var conversation = new ConversationAttribute(1L, "InitRoles", "InitRolesProtocol", new ConversationAttribute(0L, "UrukPS", "UrukPS"));
            // Without a timer argument a new DefaultSceneTimeoutTimer is used; the node is
            // InitRoles cast to MultipleProtocolNode.
            return new DefaultSceneEnvironment(conversation, ps, timer ?? new DefaultSceneTimeoutTimer(), (MultipleProtocolNode)ps.getNode("InitRoles"), type, null);
        }

        /// <summary>
        /// An inform from the given agent and role to all, with content hello(text); text defaults
        /// to "hi".
        /// </summary>
        static SceneMessage Hello(string name, string role, string text = "hi") =>
            new SceneMessage("inform", new AgentAttribute(name, role), new AgentAttribute("all", "all"), new ContentFunction("hello", new object[] { text }));

        static int Refusal(Action say)
        {
            // ThrowsAny also accepts subclasses of EnvironmentException.
            var e = Assert.ThrowsAny<EnvironmentException>(say);
            return e.getReason().getCode();
        }

        [Fact]
        public void FisherManEntersAtStartAndItsMessageMovesTheSceneToW0()
        {
            var scene = Scene();
            Assert.Equal("START", scene.getState());
            // At START the scene refuses a Citizen and admits a FisherMan.
            Assert.False(scene.addPlayers(new[] { new AgentAttribute("ann", "Citizen") }));
            Assert.True(scene.addPlayers(new[] { new AgentAttribute("bob", "FisherMan") }));

            // say returns the state the message led to; W0 is final.
            Assert.Equal("W0", scene.say(Hello("bob", "FisherMan")));
            Assert.True(scene.isFinalState());
            // Once its last player leaves a scene in its final state, the scene is finished.
            Assert.True(scene.removePlayer(new AgentAttribute("bob", "FisherMan")));
            Assert.True(scene.isFinished());
        }

        [Fact]
        public void MessagesTheArcDoesNotAllowAreRefused()
        {
            var scene = Scene();
            scene.addPlayers(new[] { new AgentAttribute("bob", "FisherMan") });

            // A sender in the wrong role gets BAD_SENDER_ROLE; an agent not in the scene gets
            // NOT_PLAY_AGENT.
            Assert.Equal(Reason.BAD_SENDER_ROLE, Refusal(() => scene.say(Hello("bob", "Citizen"))));
            Assert.Equal(Reason.NOT_PLAY_AGENT, Refusal(() => scene.say(Hello("carl", "FisherMan"))));
            // A fresh scene, so the constraint below lands on a newly loaded type.
            scene = Scene();
            ((SceneArcAction)type.getArc("a1").getArcActions().get(0)).getConstraints().add("?text = \"hello\" and ?x = \"bob\"");
            scene.addPlayers(new[] { new AgentAttribute("bob", "FisherMan") });
            // The default text "hi" breaks the ?text = "hello" clause, so the arc doesn't fire and
            // the state stays START; with "hello" from bob both clauses hold.
            Assert.Equal(Reason.NO_SATISFY_CONSTRAINT, Refusal(() => scene.say(Hello("bob", "FisherMan"))));
            Assert.Equal("START", scene.getState());
            Assert.Equal("W0", scene.say(Hello("bob", "FisherMan", "hello")));
        }

        [Fact]
        public void TheTimeoutOfAStateMovesTheScene()
        {
            var timer = new DefaultSceneTimeoutTimer();
            var scene = Scene(timer);
            // Adds an arc late from START to W0 and gives it a timeout action whose time is the
            // expression "20 * 2".
            type.getArcs().add(new SceneArcImpl("late", type.getState("START"), type.getState("W0")));
            ((SceneArcImpl)type.getArcs().get(type.getArcs().size() - 1)).getArcActions().add(new SceneTimeOutActionImpl("t", "20 * 2"));
            var manager = new TimeoutRecorder(scene);
            // The timer gets both the environment and the manager before the scene starts.
            timer.setEnvironment(scene);
            timer.setManager(manager);
            scene.start();

            // Waits up to 5 s for timeoutSucceed; false means the timeout never fired.
            Assert.True(manager.Fired.Wait(5000));
            Assert.Equal("W0", manager.Exchange);
            Assert.Equal("W0", scene.getState());
        }
    
        [Fact]
        public void FisherManPassesTheCitizenTransitionToANewInitRolesScene()
        {
            // The transition test builds its own environment on goInitCitizen from a fresh load.
            PerformativeStructure ps = new XMLEInstitutionFormatter().load(Spec).getPerformativeStructure("UrukPS");
            var structure = new ConversationAttribute(0L, "UrukPS", "UrukPS");
            var transition = new DefaultTransitionEnvironment(new ConversationAttribute(0L, "goInitCitizen", "goInitCitizen", structure), ps);
            var bob = new AgentAttribute("bob", "FisherMan");
            var enter = new DefaultEnterTransitionEvent(new ConversationAttribute(0L, "root", "root", structure), transition.getConversation(), bob, null, null);

            // Entering yields exactly one element for bob.
            Assert.Single(transition.enterOrWaitPlayer(enter));
            // A NEW way to exit is refused with TransitionEnvironmentException, while the
            // InitRoles way below is accepted and returns 1.
            Assert.Throws<TransitionEnvironmentException>(() => transition.move(0L, "bob", new[] { new WayAttribute(WayAttribute.NEW, null, "exit", null, null) }));
            Assert.Equal(1, transition.move(0L, "bob", new[] { new WayAttribute(WayAttribute.NEW, null, "InitRoles", null, null) }));
            // The moved way creates a new InitRolesProtocol node in which bob keeps his FisherMan
            // role.
            var way = Assert.IsType<CreateNodeWay>(Assert.Single(transition.movedWays(0L, "bob")));
            Assert.Equal("FisherMan", way.getRole());
            Assert.Equal("InitRolesProtocol", way.getNodeType());
            // Removing bob returns one element and leaves the transition empty.
            Assert.Single(transition.removePlayer(0L, "bob"));
            Assert.False(transition.hasPlayers());
        }
    }
}
