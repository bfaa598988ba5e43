/*
 * Checks that a refused hello suspends the speaker's goal even when another agent's hello, said to
 * all, reaches his connection before the refusal. FakeRuntime answers bob's SayMessageEvent with
 * two messages in a row: alice's SaidMessageEvent, then bob's own SayMessageFailedEvent. The
 * monitor started by the connection server gets the refusal as a line of its own from the test.
 * The goal must leave Executing as Suspended, not Finished, so alice's hello was not taken as
 * bob's success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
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
    /// <summary>
    /// Two agents in one scene: the hello the runtime refuses to one of them is no success for him,
    /// though the other's hello (said to all) reaches his connection first.
    /// </summary>
    public class RefusedHelloTests
    {
        /// <summary>
        /// InitRoles inside the UrukPS structure, appended to each event after the message.
        /// </summary>
        private const string Scene = "<ConversationAttribute><Identifier>0</Identifier><Name>InitRoles</Name><Type>InitRolesProtocol</Type><psInstance><Identifier>-1</Identifier><Name>UrukPS</Name><Type>UrukPS</Type></psInstance></ConversationAttribute>";
        private const string Place = "<eInstitution>Uruk</eInstitution><federation>UrukFederation</federation><platform>UrukPlatform</platform><timeStamp>1</timeStamp>";

        /// <summary>
        /// A hello with text "hey" from sender as FisherMan to all; the receiver "all" is why it
        /// also reaches bob.
        /// </summary>
        private static string Hello(string sender)
        {
            return "<SceneMessage><particle>inform</particle><sender><AgentAttribute><Name>" + sender + "</Name><Role>FisherMan</Role></AgentAttribute></sender>"
                + "<receiver><AgentAttribute><Name>all</Name><Role>all</Role></AgentAttribute></receiver>"
                + "<content><FunctionInstance name=\"hello\"><ListInstance><Instance class=\"string\">\"hey\"</Instance></ListInstance></FunctionInstance></content></SceneMessage>";
        }

        [Fact]
        public void RefusedHelloLeavesTheGoalUnfinishedThoughAnotherAgentsHelloCameFirst()
        {
            // The reply table stays empty until bob is set up, then gets its one entry;
            // FakeRuntime reads the same dictionary when a request arrives.
            var replies = new Dictionary<string, string>();
            using (var runtime = new FakeRuntime(replies))
            {
                CausalConnectionServer.Init("localhost", runtime.Port, new[] { new ElectronicInstitution(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml")) },
                    "UrukPlatform", "UrukFederation", null, null);
                var started = new XmlDocument();
                started.LoadXml("<StartedEInstitutionEvent>" + Place + "</StartedEInstitutionEvent>");
                new StartedEInstitutionEvent(started).Play();
                var environment = new Zalmetro.Environment();
                var bench = new WorldObject { Id = "bench" };
                var hello = new WorldObjectActivity { Activity = "InitRolesProtocol.hello" };
                hello.Variables.Add(new WorldObjectActivityVariable { Name = "text", Value = "hey" });
                bench.Activities.Add(hello);
                environment.VwObjects.Add(bench);
                environment.EnvObjects.Add(new EnvironmentObject { Id = "bench", Boundaries = new List<Point3d> { new Point3d(2, 3, 0), new Point3d(4, 5, 0) } });
                var bob = new ViAgent { Name = "bob" };
                var controller = new SimulationAgentLauncher(new ControllerProvider()).CreateRunAgent(bob, null);
                controller.ActivityFinder.Environment = environment;
                var eiState = CausalConnectionServer.EiStates["Uruk"];
                var role = eiState.Ei.Roles.Single(w => w.Name == "FisherMan");
                var inScene = new ConversationAttribute(0, "InitRoles", "InitRolesProtocol", -1, "UrukPS");
                var state = new ViAgentState(eiState)
                {
                    Goals = new List<Goal> { new Goal { Action = "InitRolesProtocol.hello", FromHour = 8, TillHour = 18, Priority = 1 } },
                    Role = role, CurrentRole = role, Agent = bob, Connected = true, PsPosition = inScene,
                    CancellationTokenSource = new CancellationTokenSource(), ActivityFinder = controller.ActivityFinder, Culture = new Culture()
                };
                bob.States.Add(state);
                // Bob starts in the scene at START, so the goal can say hello without entering it.
                eiState.AddSceneState(inScene, "START");
                CausalConnectionServer.AddAgent(bob);
                // on bob's connection: alice's hello to all, then the refusal of his
                replies["SayMessageEvent"] = "<SaidMessageEvent><state>W0</state>" + Hello("alice") + Scene + Place + "</SaidMessageEvent>" + (char)23
                    + "<SayMessageFailedEvent>" + Hello(bob.Name) + "<Reason>Undefined msg[11].</Reason>" + Scene + Place + "</SayMessageFailedEvent>";
                // The monitor has to be listening before the test can connect to it below.
                CausalConnectionServer.StartExternalAmeliMonitor();
                try
                {
                    TcpClient monitor = null;
                    Assert.True(FakeRuntime.WaitFor(() => { try { monitor = new TcpClient("127.0.0.1", 2435); return true; } catch (SocketException) { return false; } }));
                    using (monitor)
                    {
                        // Sent before any real event line; its own text marks it as a line the
                        // monitor drops.
                        var dropped = Encoding.ASCII.GetBytes("<FirstLineIsDropped/>\n");
                        monitor.GetStream().Write(dropped, 0, dropped.Length);

                        // 10:00 falls inside the goal's 8 to 18 window, so the goal is run.
                        state.GoalManager.CheckGoals(new DateTime(1900, 1, 1, 10, 0, 0));
                        // The refusal is only written once bob's message has reached the runtime.
                        Assert.True(FakeRuntime.WaitFor(() => { lock (runtime.Requests) return runtime.Requests.Any(w => w.StartsWith("<SayMessageEvent>")); }));
                        // the runtime's monitor reports the refusal under bob's name
                        var line = Encoding.ASCII.GetBytes("<SayMessageFailedEvent><state>W0</state>" + Hello(bob.Name) + "<reason>Undefined msg[11].</reason>" + Scene + Place + "</SayMessageFailedEvent>\n");
                        monitor.GetStream().Write(line, 0, line.Length);

                        // Waits for the goal to leave Executing in any way, so the next assert
                        // tells which state it went to.
                        Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State != GoalState.Executing));
                        Assert.Equal(GoalState.Suspended, state.GoalManager.CurrentGoal.State);
                    }
                }
                finally
                {
                    CausalConnectionServer.StopExternalAmeliMonitor();
                }
            }
        }
    }
}
