/*
 * Tests a simulated agent of the sample institution. StartAgent points the static connection
 * server at a FakeRuntime port, builds the controller with SimulationAgentLauncher and hand-builds
 * the ViAgentState that joining would produce, with one goal. The goal tests call CheckGoals at
 * 10:00 and wait for the goal to become Suspended, then check the requests the runtime received
 * and the plan text caught by the shared log target. The other tests cover property-change events
 * without a runtime, and ActivityFinderBase's location memory through a finder that reaches only
 * one object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SLog;
using Xunit;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers;
using Zalmetro.Ei;
using Zalmetro.ViAgents;
using Zalmetro.ViAgents.Goals;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.Tests
{
    /// <summary>A simulated agent of the sample institution with the goal of saying "hello" in InitRoles.</summary>
    public class AgentTests
    {
        /// <summary>
        /// Resolved against the test output folder, so Ei/UrukEi.xml must be copied there with the
        /// build.
        /// </summary>
        private static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml");
        /// <summary>
        /// Filled by logger threads for the whole process and never cleared, so every reader and
        /// writer locks it and assertions only look for a matching entry.
        /// </summary>
        private static readonly List<string> Logged = new List<string>();

        static AgentTests()
        {
            // added once: the logger is shared by every thread of the process
            var target = new MemoryTarget();
            target.Logged += e => { lock (Logged) Logged.Add(e.FormattedMessage); };
            LogManager.Targets.Add(target);
        }

        /// <summary>
        /// CausalConnectionServer.Init is static, so each call re-points the one shared server at
        /// this test's runtime port; the returned state is also added to agent.States.
        /// </summary>
        private static ViAgentState StartAgent(FakeRuntime runtime, ConversationAttribute position, Zalmetro.Environment environment, out AgentController controller)
        {
            var ei = new ElectronicInstitution(SamplePath) { Active = true };
            CausalConnectionServer.Init("localhost", runtime.Port, new[] { ei }, "UrukPlatform", "UrukFederation", null, null);
            var agent = new ViAgent { Name = "bob" };
            // The controller's ActivityFinder is the one the state uses, so the environment set on
            // it next is what plans search for objects.
            controller = new SimulationAgentLauncher(new ControllerProvider()).CreateRunAgent(agent, null);
            controller.ActivityFinder.Environment = environment;
            // the state AgentController.Start builds for the role, once the agent has joined
            var role = ei.Roles.Single(w => w.Name == "FisherMan");
            // The goal is open from hour 8 to hour 18, so the 10:00 passed to CheckGoals in the
            // tests falls inside it.
            var state = new ViAgentState(new ElectronicInstitutionState(ei))
            {
                Goals = new List<Goal> { new Goal { Action = "InitRolesProtocol.hello", FromHour = 8, TillHour = 18, Priority = 1 } },
                Role = role, CurrentRole = role, Agent = agent, Connected = true, PsPosition = position,
                CancellationTokenSource = new CancellationTokenSource(), ActivityFinder = controller.ActivityFinder, Culture = new Culture()
            };
            agent.States.Add(state);
            return state;
        }

        [Fact]
        public void GoalManagerPicksTheGoalAndItsPlanLeadsFromTheRootToTheMessage()
        {
            // Keys match the root element of each request asserted below: the access query gets
            // one transition, id 7 named goInitCitizen, and the move request gets a failure event.
            var replies = new Dictionary<string, string>
            {
                { "AccessTransitionsEvent", "<CurrentAccessTransitionsEvent><transitions><ConversationAttribute><Identifier>7</Identifier><Name>goInitCitizen</Name><Type>transition</Type></ConversationAttribute></transitions></CurrentAccessTransitionsEvent>" },
                { "MoveToTransitionEvent", "<MoveToTransitionFailedEvent/>" }
            };
            using (var runtime = new FakeRuntime(replies))
            {
                AgentController controller;
                // The agent starts at the root scene with id 1, so its first request asks for the
                // transitions reachable from there.
                var state = StartAgent(runtime, new ConversationAttribute(1, "root", "scene", 1, "UrukPS"), new Zalmetro.Environment(), out controller);

                // CheckGoals selects the goal right away but runs its plan on another thread,
                // hence the waits that follow.
                state.GoalManager.CheckGoals(new DateTime(1900, 1, 1, 10, 0, 0));

                Assert.Equal("InitRolesProtocol.hello", state.GoalManager.CurrentGoal.Goal.Action);
                // the refused move suspends the goal for a retry
                Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == GoalState.Suspended));
                lock (Logged)
                    Assert.Contains(Logged, w => w.StartsWith("Executing plan 'root -> goInitCitizen -> InitRoles -> START -> W0"));
                // Exactly two requests: the access query from position 1, then the move to
                // transition 7, which also carries the agent's name.
                Assert.Equal(2, runtime.Requests.Count);
                Assert.StartsWith("<AccessTransitionsEvent><ConversationAttribute><Identifier>1</Identifier><Name>root</Name>", runtime.Requests[0]);
                Assert.StartsWith("<MoveToTransitionEvent><target><ConversationAttribute><Identifier>7</Identifier><Name>goInitCitizen</Name>", runtime.Requests[1]);
                Assert.Contains("<agent>" + state.Agent.Name + "</agent>", runtime.Requests[1]);
            }
        }

        [Fact]
        public void GoalWhoseMessageTheSceneLacksIsSuspended()
        {
            // No replies at all: the goal is expected to be suspended.
            using (var runtime = new FakeRuntime(new Dictionary<string, string>()))
            {
                AgentController controller;
                var state = StartAgent(runtime, new ConversationAttribute(1, "root", "scene", 1, "UrukPS"), new Zalmetro.Environment(), out controller);
                // Renames the goal's message to one the scene does not offer, so no plan can end
                // in it.
                state.Goals[0].Action = "InitRolesProtocol.bye";

                state.GoalManager.CheckGoals(new DateTime(1900, 1, 1, 10, 0, 0));

                Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == GoalState.Suspended));
            }
        }

        [Fact]
        public void PropertyChangesOfAnAgentStateReachItsListeners()
        {
            // The institution is not active and no runtime is started; only the state's event is
            // exercised.
            var state = new ViAgentState(new ElectronicInstitutionState(new ElectronicInstitution(SamplePath)));
            var changed = new List<string>();
            state.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            state.SetProperty("hello.text", "hey");

            // A dotted property key raises a single change named "Properties", not the key itself.
            Assert.Equal(new[] { "Properties" }, changed);
        }

        /// <summary>Reaches only the given object; the agent stands at (0, 0).</summary>
        private class OneObjectFinder : ActivityFinderBase
        {
            public WorldObject Reachable;
            /// <summary>
            /// Fixed at the origin, so the distance to each well's boundaries decides which one is
            /// tried first.
            /// </summary>
            protected override Point3d CurrentPosition { get; set; } = new Point3d();
            public override void Pause() { }
            public override void Resume() { }
            public override void Stop() { }
            public override WorldObjectActivity MoveTo(EiAgentState state, WorldObject worldObject, string activity, CancellationToken cancelation)
            {
                // Any object other than Reachable gives null, which FindActivity takes as a failed
                // attempt.
                return worldObject == Reachable ? worldObject.Activities[0] : null;
            }
        }

        [Fact]
        public void KnownLocationThatCannotBeReachedIsForgottenAndTheOtherKept()
        {
            var environment = new Zalmetro.Environment();
            // The well at 10 is added first, at index 0, with boundaries (10,10)-(12,12); the well
            // at 2, with (2,2)-(4,4), is nearer the origin.
            foreach (var x in new[] { 10, 2 })
            {
                var well = new WorldObject { Id = "well" + x };
                well.Activities.Add(new WorldObjectActivity { Activity = "fish" });
                environment.VwObjects.Add(well);
                environment.EnvObjects.Add(new EnvironmentObject { Id = well.Id, Boundaries = new List<Point3d> { new Point3d(x, x, 0), new Point3d(x + 2, x + 2, 0) } });
            }
            // Only the farther well, index 0, can be reached, so the nearer one must fail first.
            var finder = new OneObjectFinder { Environment = environment, Reachable = environment.VwObjects[0] };
            var state = new ViAgentState(null) { Agent = new ViAgent { Name = "bob" }, Culture = new Culture() };

            // the nearer well fails and is forgotten; the farther one is reached and still known
            Assert.NotNull(finder.FindActivity(state, "fish", CancellationToken.None));
            // After the failure a single known location for "fish" remains, and it is the
            // reachable well.
            Assert.Same(finder.Reachable, Assert.Single(state.Culture.GetLocation("fish")).Value);
        }

        [Fact]
        public void PlanFindsTheObjectOfTheActivityAndSaysTheMessageWithItsArguments()
        {
            var environment = new Zalmetro.Environment();
            var well = new WorldObject { Id = "well" };
            var activity = new WorldObjectActivity { Activity = "InitRolesProtocol.hello" };
            activity.Variables.Add(new WorldObjectActivityVariable { Name = "text", Value = "hey" });
            well.Activities.Add(activity);
            environment.VwObjects.Add(well);
            // Boundaries (2,3)-(4,5) have their centre at (3,4), the point the agent is expected
            // to move to.
            environment.EnvObjects.Add(new EnvironmentObject { Id = "well", Boundaries = new List<Point3d> { new Point3d(2, 3, 0), new Point3d(4, 5, 0) } });
            var replies = new Dictionary<string, string> { { "SayMessageEvent", "<SayMessageFailedEvent/>" } };
            using (var runtime = new FakeRuntime(replies))
            {
                AgentController controller;
                var inScene = new ConversationAttribute(9, "InitRoles", "InitRolesProtocol", 1, "UrukPS");
                var state = StartAgent(runtime, inScene, environment, out controller);
                // Putting the agent in the START state of scene 9 means no transitions are needed
                // and the say request carries that state.
                state.EiState.AddSceneState(inScene, "START");
                Point3d moved = null;
                controller.PositionChanged += (c, p) => moved = p;

                state.GoalManager.CheckGoals(new DateTime(1900, 1, 1, 10, 0, 0));

                Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == GoalState.Suspended));
                // X 3 is (2 + 4) / 2 and Y 4 is (3 + 5) / 2, the middle of the well's boundaries.
                Assert.Equal(3, moved.X);
                Assert.Equal(4, moved.Y);
                // Already inside the scene, the plan sends no access or move request, only the
                // message.
                var say = Assert.Single(runtime.Requests);
                Assert.StartsWith("<SayMessageEvent><state>START</state><SceneMessage><particle>inform</particle>", say);
                // The activity variable text = "hey" becomes the function's one string argument,
                // written in quotes.
                Assert.Contains("<content><FunctionInstance name=\"hello\"><ListInstance><Instance class=\"string\">\"hey\"</Instance></ListInstance></FunctionInstance></content>", say);
                Assert.Contains("<Name>InitRoles</Name>", say);
            }
        }
    }
}
