/*
 * Sets up one shared simulated world and drives avatars through it. World's static constructor
 * loads the server plug-ins, moves the working directory to a fresh temporary folder, adds the
 * Pond region and two accounts to the grid, starts the bot server and points SlController at it.
 * ControllerTests logs an avatar in through the plug-in server type and checks that chat reaches
 * the grid, then walks a runner-launched agent to a pier activity and towards an unreachable lake.
 * WaitFor polls conditions because logins, chat and disconnects show up on the grid only after the
 * call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OpenMetaverse;
using Xunit;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Controllers;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.ViAgents;
using Zalmetro.VirtualWorldObjects;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmetro.Controllers.SecondLife.Tests
{
    /// <summary>
    /// A bot server in process on a free loopback port over a small region of the stand-in grid, and a
    /// project whose avatars log in there.
    /// </summary>
    internal static class World
    {
        /// <summary>
        /// Shared by every test class in this assembly; AgentLoginTests and SecondRunTests add
        /// further avatars to it.
        /// </summary>
        internal static readonly ZalmetroProject Project;

        static World()
        {
            // the server types are found once, in the working directory, where the program keeps its plug-ins
            System.Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Reading Servers here, before the working directory changes below, makes the plug-in
            // lookup happen in the build output; an empty list fails set-up at once.
            Assert.NotEmpty(ServerManager.Servers);
            // the bots' cache files go to a folder of their own
            var dir = Path.Combine(Path.GetTempPath(), "zalmetro-sl-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            System.Environment.CurrentDirectory = dir;
            // The parcel spans 0 to 48 on X and Y, area 2304; the starts and the pier used here
            // lie inside it, the lake at 200 to 210 outside.
            SimulatedGrid.AddRegion("Pond", 20, 15, new Parcel(0) { AABBMin = new Vector3(0, 0, 0), AABBMax = new Vector3(48, 48, 0), Area = 48 * 48 });
            SimulatedGrid.AddAccount("Assistant", "Manager", "secret", "Pond", new Vector3(10, 10, 0));
            SimulatedGrid.AddAccount("Fisher", "Man", "secret", "Pond", new Vector3(10, 30, 0));
            string url;
            // Port 0 lets the bot server take a free port; the address it listens at comes back
            // through url.
            BotServer.Program.Start(0, out url);
            SlController.BotServerUrl = url;
            SlController.CallbackPort = 0;
            Project = new ZalmetroProject();
            // Server id 0 is the one every avatar here names through Server = 0, and DefaultSim
            // names the region added above.
            Project.Servers.Add(new ServerData { Id = 0, Name = "grid", Url = "http://127.0.0.1:9000/", DefaultSim = "Pond" });
            Project.AddAvatar(new AvatarData { Id = 1, Server = 0, UserName = "Assistant Manager", Password = "secret" });
            Project.AddAvatar(new AvatarData { Id = 2, Server = 0, UserName = "Fisher Man", Password = "secret", TeleportHome = true });
        }

        /// <summary>
        /// Polls every 50 ms until the deadline, 20 s by default, then checks once more, so a
        /// condition that turns true right at the deadline still counts.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(50))
                if (condition()) return true;
            return condition();
        }

        internal static bool LoggedIn(EiAgentController controller, List<string> statuses)
        {
            // LoginFinished must show up within the wait and the controller must then report
            // IsConnected; the && skips the second check after a timeout. statuses is locked
            // because the handlers that fill it lock it too.
            return WaitFor(() => { lock (statuses) return statuses.Contains("LoginFinished"); }) && controller.IsConnected;
        }
    }

    public class ControllerTests
    {
        private static readonly ZalmetroProject Project = World.Project;

        [Fact]
        public void ServerTypeFromThePlugInsLogsItsAvatarInThroughTheBotServerWhereToldAndHearsItsStatus()
        {
            // Exactly one such server type must be loaded, and asking it twice for the same avatar
            // name must give back the same controller.
            var server = ServerManager.Servers.OfType<SlServerEiAgents>().Single();
            var sc = server.GetAvatarControllerByAvatarName("Assistant Manager") as SlController;
            Assert.Same(sc, server.GetAvatarControllerByAvatarName("Assistant Manager"));
            var statuses = new List<string>();
            sc.StatusChanged += (c, s) => { lock (statuses) statuses.Add(s); };

            // refused by the bot server before login: the queue drops it and goes on
            sc.ChatNormal("too early", 0);
            // The grid position's X of 14 after login shows the requested start point was used.
            Assert.True(sc.Connect(new Point3d(14, 12, 0), "Pond"));
            Assert.True(World.LoggedIn(sc, statuses));
            var id = UUID.Parse(sc.SlID);
            Assert.Equal(14f, SimulatedGrid.PositionOf(id).X);
            sc.ChatNormal("good morning", 0);
            Assert.True(World.WaitFor(() => SimulatedGrid.Actions(id).Any(a => a.Contains("good morning"))));
            // The chat sent before login must not reach the grid, even once the avatar is logged
            // in.
            Assert.DoesNotContain(SimulatedGrid.Actions(id), a => a.Contains("too early"));

            sc.Disconnect();
            Assert.True(World.WaitFor(() => !sc.IsConnected));
        }

        /// <summary>
        /// Launches the fisher agent through a new SlAgentRunner, keeps the SlController it reports
        /// through AvatarCreated, waits for login, then gives the finder an environment with one
        /// pier owned by fisher that offers fish within distance 3. The out parameters return the
        /// created controller, an agent state with a new Culture and the pier.
        /// </summary>
        private static AgentController RunFisher(out SlController created, out ViAgentState state, out WorldObject pier)
        {
            var agent = new ViAgent { Name = "fisher" };
            var runner = new SlAgentRunner();
            SlController made = null;
            runner.AvatarCreated += (r, c) => made = c;
            var controller = runner.CreateRunAgent(agent, Project.Avatars.Single(w => w.UserName == "Fisher Man"));
            // made is read right after CreateRunAgent, so AvatarCreated has to fire inside that
            // call; otherwise created is null and the next line throws.
            created = made;
            var statuses = new List<string>();
            created.StatusChanged += (c, s) => { lock (statuses) statuses.Add(s); };
            Assert.True(controller.Connect());
            Assert.True(World.LoggedIn(created, statuses));
            // a pier around (30, 30) where the fisher may fish
            var environment = new Zalmetro.Environment();
            pier = new WorldObject { Id = "pier", ForeignId = "pier" };
            pier.AddOwner("fisher");
            pier.Activities.Add(new WorldObjectActivity { Activity = "fish", ActivationDistance = 3 });
            var bounds = new EnvironmentObject { Id = "pier" };
            bounds.Boundaries.AddRange(new[] { new Point3d(28, 28, 0), new Point3d(32, 32, 0) });
            environment.VwObjects.Add(pier);
            environment.EnvObjects.Add(bounds);
            controller.ActivityFinder.Environment = environment;
            state = new ViAgentState(new ElectronicInstitutionState(null)) { Agent = agent, Culture = new Culture() };
            return controller;
        }

        [Fact]
        public void RunnerGivesTheLaunchManagerAnAgentWhoseFinderWalksItsBotToTheActivity()
        {
            SlController created;
            ViAgentState state;
            WorldObject pier;
            var controller = RunFisher(out created, out state, out pier);
            // The runner's controller and the created SlController share one activity finder.
            Assert.Same(created.ActivityFinder, controller.ActivityFinder);
            var positions = new List<Point3d>();
            var finished = 0;
            controller.PositionChanged += (c, p) => { lock (positions) positions.Add(new Point3d(p.X, p.Y, p.Z)); };
            controller.PathFinished += c => finished++;

            using (var cancel = new CancellationTokenSource(60000))
                Assert.Same(pier.Activities[0], controller.ActivityFinder.FindActivity(state, "fish", cancel.Token));
            Assert.Equal(1, finished);
            var last = positions.Last();
            Assert.True(Math.Abs(last.X - 30) <= 5 && Math.Abs(last.Y - 30) <= 5);

            // somewhere the bot can't get to: the finder reports no arrival
            var errors = 0;
            controller.PathError += c => errors++;
            var lake = new EnvironmentObject { Id = "lake" };
            lake.Boundaries.AddRange(new[] { new Point3d(200, 200, 0), new Point3d(210, 210, 0) });
            var lakeObject = new WorldObject { Id = "lake" };
            lakeObject.Activities.Add(new WorldObjectActivity { Activity = "swim" });
            controller.ActivityFinder.Environment.EnvObjects.Add(lake);
            // For the lake, MoveTo must give null and raise PathError exactly once.
            Assert.Null(controller.ActivityFinder.MoveTo(state, lakeObject, "swim", CancellationToken.None));
            Assert.Equal(1, errors);
            controller.Disconnect();
        }
    }
}
