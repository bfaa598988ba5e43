/*
 * Checks that a goal whose hello the runtime always refuses ends up failed and is not run again.
 * The test points the connection server at a FakeRuntime that answers every SayMessageEvent with
 * SayMessageFailedEvent, plays the institution start, and places agent bob in the InitRoles scene
 * with one hello goal and a bench to do it at. It then calls CheckGoals by hand at advancing times
 * and polls the current goal's state between calls. At the end, the count of SayMessageEvent
 * requests the runtime received shows how many runs reached it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Controllers;
using Zalmetro.Ei;
using Zalmetro.ViAgents;
using Zalmetro.ViAgents.Goals;
using Zalmetro.VirtualWorldObjects;

namespace Zalmetro.Tests
{
    public class FailedGoalTests
    {
        /// <summary>
        /// The runtime refuses every hello: the goal is suspended, retried once, failed, and stays
        /// failed on the next checks (no fresh run is started for it).
        /// </summary>
        [Fact]
        public void GoalRefusedUntilItsRetriesAreSpentStaysFailed()
        {
            // Only SayMessageEvent has a reply here; any other request root gets FakeRuntime's
            // default RequestRefused.
            using (var runtime = new FakeRuntime(new Dictionary<string, string> { { "SayMessageEvent", "<SayMessageFailedEvent/>" } }))
            {
                // Init writes static connection-server state aimed at the loopback port
                // FakeRuntime listens on, and everything below reads that state.
                CausalConnectionServer.Init("localhost", runtime.Port, new[] { new ElectronicInstitution(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml")) },
                    "UrukPlatform", "UrukFederation", null, null);
                var started = new XmlDocument();
                started.LoadXml("<StartedEInstitutionEvent><eInstitution>Uruk</eInstitution><federation>UrukFederation</federation><platform>UrukPlatform</platform><timeStamp>1</timeStamp></StartedEInstitutionEvent>");
                // Playing the started event is what makes the "Uruk" entry that EiStates is read
                // for below.
                new StartedEInstitutionEvent(started).Play();
                var environment = new Zalmetro.Environment();
                var bench = new WorldObject { Id = "bench" };
                bench.Activities.Add(new WorldObjectActivity { Activity = "InitRolesProtocol.hello" });
                bench.Activities[0].Variables.Add(new WorldObjectActivityVariable { Name = "text", Value = "hey" });
                environment.VwObjects.Add(bench);
                environment.EnvObjects.Add(new EnvironmentObject { Id = "bench", Boundaries = new List<Point3d> { new Point3d(2, 3, 0), new Point3d(4, 5, 0) } });
                var bob = new ViAgent { Name = "bob" };
                var controller = new SimulationAgentLauncher(new ControllerProvider()).CreateRunAgent(bob, null);
                controller.ActivityFinder.Environment = environment;
                var eiState = CausalConnectionServer.EiStates["Uruk"];
                var role = eiState.Ei.Roles.Single(w => w.Name == "FisherMan");
                // The goal's window of 8 to 18 holds the 10:00 passed to CheckGoals, and the agent
                // already stands in InitRoles, so the hello can be said without entering a scene
                // first.
                var state = new ViAgentState(eiState)
                {
                    Goals = new List<Goal> { new Goal { Action = "InitRolesProtocol.hello", FromHour = 8, TillHour = 18, Priority = 1 } },
                    Role = role, CurrentRole = role, Agent = bob, Connected = true, PsPosition = new ConversationAttribute(0, "InitRoles", "InitRolesProtocol", -1, "UrukPS"),
                    CancellationTokenSource = new CancellationTokenSource(), ActivityFinder = controller.ActivityFinder, Culture = new Culture()
                };
                bob.States.Add(state);
                // The scene state starts at START, so the hello is tried from the scene's first
                // state.
                eiState.AddSceneState(state.PsPosition, "START");
                var time = new DateTime(1900, 1, 1, 10, 0, 0);
                // Polls through FakeRuntime.WaitFor: up to 200 checks 50 ms apart, about 10 s.
                Func<GoalState, bool> reaches = goal => FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == goal);

                state.GoalManager.CheckGoals(time);
                Assert.True(reaches(GoalState.Suspended));
                state.GoalManager.CheckGoals(time.AddSeconds(1));
                Assert.True(reaches(GoalState.Failed));
                state.GoalManager.CheckGoals(time.AddSeconds(2));
                // Gives any run wrongly started by the third check time to send its message before
                // the count.
                Thread.Sleep(1000);

                Assert.Equal(GoalState.Failed, state.GoalManager.CurrentGoal.State);
                // 2 is the first run plus its one retry; a third would mean the failed goal was
                // started again. The lock is the one Serve threads take when adding.
                lock (runtime.Requests) Assert.Equal(2, runtime.Requests.Count(w => w.StartsWith("<SayMessageEvent>")));
            }
        }
    }
}
