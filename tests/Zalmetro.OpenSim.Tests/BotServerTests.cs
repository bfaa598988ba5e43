using System;
using System.Collections.Generic;
using System.Threading;
using BotServer;
using OpenMetaverse;
using Xunit;
using Zalmetro.Common;

namespace Zalmetro.OpenSim.Tests
{
    /// <summary>A controller's side of the bot server, as 006's SlAgentCallBack and SlActivityFinder are.</summary>
    public class ControllerSide : MarshalByRefObject, IAgentCallback, IAgentMovementCallback
    {
        public readonly List<string> Statuses = new List<string>();
        public readonly List<Point3d> Positions = new List<Point3d>();
        public int PathsFinished;

        public string AgentId { get { return "Remote Agent"; } }
        public void AgentStatusChanged(string status) { lock (Statuses) Statuses.Add(status); }
        public void SpottedObject(string id, Point3d[] bounds) { }
        public void PositionChanged(float x, float y, float z) { lock (Positions) Positions.Add(new Point3d(x, y, z)); }
        public void PathGenerated(Point3d[] points) { }
        public void PathNavigationError(string reason) { }
        public void PathNavigationFinished() { PathsFinished++; }
        public override object InitializeLifetimeService() { return null; }
    }

    public class BotServerTests
    {
        [Fact]
        public void AgentLogsInThroughTheBotServerOverRemotingAndHearsItsStatus()
        {
            TestWorld.Ready();
            SimulatedGrid.AddAccount("Remote", "Agent", "secret", "Maze", new Vector3(10, 10, 0));
            string url;
            Program.Start(0, out url);
            Assert.StartsWith("tcp://localhost:", url);
            var server = (Server)Activator.GetObject(typeof(Server), url);
            var controller = new ControllerSide();
            server.SubscribeAgent(7, controller);
            server.SubscribeMovement(7, controller);

            server.Connect(7, "http://127.0.0.1:9000/", "Remote Agent", "secret", "Maze", new Point3d(12, 8, 0), false);
            Assert.True(server.IsConnected(7));
            Assert.Contains("LoginFinished", controller.Statuses);
            var id = UUID.Parse(server.GetId(7));
            Assert.Equal(12f, SimulatedGrid.PositionOf(id).X);

            server.PerformCommand(7, "Clap");
            Assert.True(SimulatedGrid.IsPlaying(id, Animations.CLAP));
            server.MoveTo(7, 20, 8, 0);
            Assert.Equal(1, controller.PathsFinished);
            Assert.True(Vector3.Distance(SimulatedGrid.PositionOf(id), new Vector3(20, 8, 21)) < 3);
            lock (controller.Positions) Assert.NotEmpty(controller.Positions);

            server.Disconnect(7);
            Assert.False(server.IsConnected(7));
        }
    }
}
