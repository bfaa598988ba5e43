/*
 * Runs a simulated agent through its hello goal in two ways: against the real runtime started from
 * a saved project, and against FakeRuntime with the goal manager driven by hand. StartAgent
 * repeats the setup the FakeRuntime tests share: it initialises the static connection server,
 * plays the institution start, builds a bench environment, and returns the agent's state at the
 * root. CreateProject writes a whole project to a temp folder, saves and reloads it twice, and
 * hands back the loaded copy for the launch test. A further test plays an EnteredSceneEvent
 * straight into the connection server to check what it does to an agent already in the scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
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
    /// A simulated agent of the sample institution whose goal is to say "hello" in InitRoles at a
    /// bench: with the runtime on loopback, and the goal manager's and the monitor's faults.
    /// </summary>
    public class GoalRunTests
    {
        /// <summary>
        /// The institution file copied next to the test binaries, loaded in StartAgent and in the
        /// scene-event test.
        /// </summary>
        private static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ei", "UrukEi.xml");
        private const string Ps = "<psInstance><Identifier>-1</Identifier><Name>UrukPS</Name><Type>UrukPS</Type></psInstance>";
        /// <summary>
        /// The transition the EnteredSceneEvent gives as its source, inside the UrukPS structure.
        /// </summary>
        private const string Transition = "<ConversationAttribute><Identifier>0</Identifier><Name>goInitCitizen</Name><Type>goInitCitizen</Type>" + Ps + "</ConversationAttribute>";
        private const string Scene = "<ConversationAttribute><Identifier>0</Identifier><Name>InitRoles</Name><Type>InitRolesProtocol</Type>" + Ps + "</ConversationAttribute>";
        private const string Place = "<eInstitution>Uruk</eInstitution><federation>UrukFederation</federation><platform>UrukPlatform</platform><timeStamp>1</timeStamp>";

        private static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        /// <summary>
        /// The runtime reports the institution started, as the monitor plays it; the agent stands at
        /// the root with its goal and a bench to say hello at.
        /// </summary>
        private static ViAgentState StartAgent(int port, out AgentController controller)
        {
            // Init replaces the static connection-server state, so each test that calls this
            // starts from its own institution state.
            CausalConnectionServer.Init("localhost", port, new[] { new ElectronicInstitution(SamplePath) }, "UrukPlatform", "UrukFederation", null, null);
            new StartedEInstitutionEvent(Xml("<StartedEInstitutionEvent>" + Place + "</StartedEInstitutionEvent>")).Play();
            var environment = new Zalmetro.Environment();
            var bench = new WorldObject { Id = "bench" };
            var hello = new WorldObjectActivity { Activity = "InitRolesProtocol.hello" };
            hello.Variables.Add(new WorldObjectActivityVariable { Name = "text", Value = "hey" });
            bench.Activities.Add(hello);
            environment.VwObjects.Add(bench);
            environment.EnvObjects.Add(new EnvironmentObject { Id = "bench", Boundaries = new List<Point3d> { new Point3d(2, 3, 0), new Point3d(4, 5, 0) } });
            var agent = new ViAgent { Name = "bob" };
            controller = new SimulationAgentLauncher(new ControllerProvider()).CreateRunAgent(agent, null);
            controller.ActivityFinder.Environment = environment;
            var eiState = CausalConnectionServer.EiStates["Uruk"];
            var role = eiState.Ei.Roles.Single(w => w.Name == "FisherMan");
            // Starting at "root" leaves the agent outside any scene; a caller that needs it in
            // InitRoles sets PsPosition and adds a scene state itself.
            var state = new ViAgentState(eiState)
            {
                Goals = new List<Goal> { new Goal { Action = "InitRolesProtocol.hello", FromHour = 8, TillHour = 18, Priority = 1 } },
                Role = role, CurrentRole = role, Agent = agent, Connected = true, PsPosition = new ConversationAttribute(0, "root", "root", -1, "UrukPS"),
                CancellationTokenSource = new CancellationTokenSource(), ActivityFinder = controller.ActivityFinder, Culture = new Culture()
            };
            agent.States.Add(state);
            return state;
        }

        private static bool WaitFor(Func<bool> condition, int ms)
        {
            // Checks every 100 ms until ms have passed, then makes one last check.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(100))
                if (condition()) return true;
            return condition();
        }

        private static int Says(FakeRuntime runtime)
        {
            // Only the requests the runtime received that start with a SayMessageEvent root are
            // counted.
            lock (runtime.Requests) return runtime.Requests.Count(w => w.StartsWith("<SayMessageEvent>"));
        }

        private static int FreePort()
        {
            // The port is freed again at once, so it is only likely, not sure, to be free when the
            // runtime binds it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A project of its own: the runtime's sample institution, a simulated agent whose role has
        /// the goal of saying hello, a bench, a simulator server and a launch configuration.
        /// </summary>
        private static ZalmetroProject CreateProject()
        {
            // A fresh folder per run keeps the project files of one run from meeting those of
            // another.
            var dir = Path.Combine(Path.GetTempPath(), "zgoals-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var project = ZalmetroProject.Create(Path.Combine(dir, "park"));
            project.Platform = "UrukPlatform";
            project.Federation = "UrukFederation";
            project.StartDummy = true;
            project.AmeliRunFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "es.quatavan.welvinia.melbevan.exe");
            // The sample file from the resources folder, not the Ei copy that StartAgent uses.
            var ei = project.AddElectronicInstitution(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"));
            var agents = new[] { project.CreateAgent("alice") };
            project.AddServer();
            project.Servers[0].Name = "sim";
            project.Servers[0].Type = ServerType.Evt;
            var environment = new Zalmetro.Environment();
            var bench = new WorldObject { Id = "bench" };
            var hello = new WorldObjectActivity { Activity = "InitRolesProtocol.hello" };
            hello.Variables.Add(new WorldObjectActivityVariable { Name = "text", Value = "hey" });
            bench.Activities.Add(hello);
            environment.VwObjects.Add(bench);
            environment.EnvObjects.Add(new EnvironmentObject { Id = "bench", Boundaries = new List<Point3d> { new Point3d(2, 3, 0), new Point3d(4, 5, 0) } });
            // The environment is written as park.xml in the project's environments folder; the
            // launch configuration below refers to it by that name.
            using (var file = File.Create(Path.Combine(project.GetProjectDirectory(ZalmetroProject.ProjectDirectory.Environments).FullName, "park.xml")))
                new XmlSerializer(typeof(Zalmetro.Environment)).Serialize(file, environment);
            project.Save();
            // Reloading before the goal is added means the role comes from the saved project, as a
            // real launch would read it.
            project = ZalmetroProject.Load(project.FileName);
            project.Roles.Single(w => w.Id == "FisherMan").Goals.Add(new Goal { Action = "InitRolesProtocol.hello", FromHour = 8, TillHour = 18, Priority = 1 });
            project.CreateLaunchConfiguation("run");
            var config = project.LaunchConfigurations[0];
            config.ServerName = "sim";
            config.Environment = "park.xml";
            // Starts the run at hour 9, inside the goal's 8 to 18 window.
            config.FromHour = 9;
            foreach (var agent in agents)
            {
                var agentConfig = config.CreateAgent();
                agentConfig.AgentId = agent.Id;
                agentConfig.AgentRoles[0].RoleId = "FisherMan";
            }
            config.Save();
            project.DefaultLaunchConfiguration = "run";
            Assert.True(project.Save());
            // The returned project is loaded once more, so it also holds the launch configuration
            // just saved.
            return ZalmetroProject.Load(project.FileName);
        }

        [Fact]
        public void LaunchedProjectAgentReachesItsGoalFromTheRootToSayingHelloOnce()
        {
            var project = CreateProject();
            // the runtime's agent server on a free port instead of the platform file's 4343
            var port = FreePort();
            // Rewrites the platform file in place to use the chosen port.
            File.WriteAllText(project.AmeliPlatformFile, File.ReadAllText(project.AmeliPlatformFile).Replace("<arg>4343</arg>", "<arg>" + port + "</arg>"));
            CausalConnectionServer.Init("localhost", port, project.ElectronicInstitutions.ToArray(), project.Platform, project.Federation, null, null);
            // Starts the monitor that turns the runtime's event lines into played events, so that
            // EiStates gets the "Uruk" entry.
            CausalConnectionServer.StartExternalAmeliMonitor();
            var launcher = project.LaunchManager;
            try
            {
                launcher.LaunchInstitution();
                // The runtime is given up to 30 s to report the institution started.
                Assert.True(WaitFor(() => CausalConnectionServer.EiStates.ContainsKey("Uruk"), 30000));
                Assert.True(launcher.Start());

                // Waits for the one configured agent to come up with exactly one state.
                Assert.True(WaitFor(() => launcher.Avatars.Count == 1 && launcher.Avatars[0].Agent.States.Count == 1, 10000));
                var state = (ViAgentState)launcher.Avatars[0].Agent.States[0];
                // The goal may take up to 60 s to go from the root through the scenes to a
                // finished hello.
                Assert.True(WaitFor(() => state.GoalManager.CurrentGoal != null && state.GoalManager.CurrentGoal.State == GoalState.Finished, 60000));
                // the runtime's SaidMessageEvent moved the agent's scene on
                Assert.Equal("InitRoles", state.Scene.Name);
                // W0 is the scene state the test expects once the hello has been said.
                Assert.Equal("W0", state.SceneState.CurrentState.Name);
                // a one-time goal that finished is not done again on the next checks
                Thread.Sleep(2500);
                Assert.Equal(GoalState.Finished, state.GoalManager.CurrentGoal.State);
            }
            finally
            {
                // Stops the launched agents before the monitor, even when an assert failed.
                launcher.Stop();
                CausalConnectionServer.StopExternalAmeliMonitor();
            }
        }

        [Fact]
        public void RunningGoalIsNotStartedAgainByTheNextChecks()
        {
            using (var runtime = new FakeRuntime(new Dictionary<string, string> { { "SayMessageEvent", "<SayMessageFailedEvent/>" } }))
            {
                AgentController controller;
                var state = StartAgent(runtime.Port, out controller);
                // Puts the agent straight into InitRoles at START instead of the root StartAgent
                // gives.
                state.PsPosition = new ConversationAttribute(0, "InitRoles", "InitRolesProtocol", -1, "UrukPS");
                state.EiState.AddSceneState(state.PsPosition, "START");
                var time = new DateTime(1900, 1, 1, 10, 0, 0);
                // the agent's search for the bench waits while it is paused
                controller.Pause();

                state.GoalManager.CheckGoals(time);
                // With the agent paused, the run blocks in its search and stays Executing while
                // the next two checks happen.
                Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == GoalState.Executing));
                state.GoalManager.CheckGoals(time.AddSeconds(1));
                // Two more checks while a run is still going; each could start a second run if the
                // goal manager allowed it.
                state.GoalManager.CheckGoals(time.AddSeconds(2));
                controller.Resume();

                // the refused message suspends the one run there is
                Assert.True(FakeRuntime.WaitFor(() => state.GoalManager.CurrentGoal.State == GoalState.Suspended));
                // Gives any second run time to send a message before the count.
                Thread.Sleep(1500);
                // One message means the two checks while the goal was Executing started no run of
                // their own.
                Assert.Equal(1, Says(runtime));
            }
        }

        [Fact]
        public void PlayerAlreadyInTheSceneReportedAgainWhenAnotherEntersKeepsItsPlace()
        {
            // Port 1 is never listened on here, so this test sends nothing to a runtime; it only
            // plays events.
            CausalConnectionServer.Init("localhost", 1, new[] { new ElectronicInstitution(SamplePath) }, "UrukPlatform", "UrukFederation", null, null);
            new StartedEInstitutionEvent(Xml("<StartedEInstitutionEvent>" + Place + "</StartedEInstitutionEvent>")).Play();
            var eiState = CausalConnectionServer.EiStates["Uruk"];
            var agent = new ViAgent { Name = "bob" };
            var inScene = new ConversationAttribute(0, "InitRoles", "InitRolesProtocol", -1, "UrukPS");
            var state = new ViAgentState(eiState) { Agent = agent, PsPosition = inScene };
            agent.States.Add(state);
            // The agent must be known to the connection server for the event naming bob to reach
            // his state.
            CausalConnectionServer.AddAgent(agent);
            // the runtime names every player of the scene when alice comes in from the transition
            var entered = new EnteredSceneEvent(Xml("<EnteredSceneEvent><target>" + Scene + "</target><role>FisherMan</role><source>" + Transition
                + "</source><agent>bob</agent><performativeStructureRef><ConversationAttribute><Identifier>-1</Identifier><Name>UrukPS</Name><Type>UrukPS</Type></ConversationAttribute></performativeStructureRef>" + Place + "</EnteredSceneEvent>"));

            Assert.True(entered.Play());

            // Playing the event set the agent's role from the event.
            Assert.Equal("FisherMan", state.CurrentRole.Name);
            // The agent's place stays InitRoles and is not moved back to the transition the event
            // names as source.
            Assert.Equal("InitRoles", state.PsPosition.Name);
        }
    }
}
