/*
 * Runs the bot server two ways. As a separate mono process, a controller in its own app domain
 * logs in and out over TCP remoting, and the process is then told to quit and must exit cleanly.
 * In process, a ControllerSide object subscribes to an agent's status and movement callbacks while
 * the test logs in, plays an animation, walks and logs out. ControllerSide records statuses,
 * positions and finished paths for the assertions; PassingClient registers its own client channel
 * and polls IsConnected from a background thread while it connects and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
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
        /// <summary>
        /// Statuses and Positions are locked on each add, because the callbacks arrive from the
        /// server's side while the test reads them; PathsFinished is counted without a lock.
        /// </summary>
        public readonly List<string> Statuses = new List<string>();
        public readonly List<Point3d> Positions = new List<Point3d>();
        public int PathsFinished;

        /// <summary>
        /// Matches the account name Remote Agent that the in-process test logs in with.
        /// </summary>
        public string AgentId { get { return "Remote Agent"; } }
        public void AgentStatusChanged(string status) { lock (Statuses) Statuses.Add(status); }
        public void SpottedObject(string id, Point3d[] bounds) { }
        public void PositionChanged(float x, float y, float z) { lock (Positions) Positions.Add(new Point3d(x, y, z)); }
        public void PathGenerated(Point3d[] points) { }
        public void PathNavigationError(string reason) { }
        public void PathNavigationFinished() { PathsFinished++; }
        /// <summary>
        /// A null lease keeps this remoted object alive for as long as the server may call back.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }
    }

    /// <summary>A controller in an app domain of its own, whose connections close when the domain is unloaded.</summary>
    public class PassingClient : MarshalByRefObject
    {
        public void LogInAndOut(string url)
        {
            // The client channel is registered in this domain before the server proxy is created.
            ChannelServices.RegisterChannel(new TcpClientChannel("passing", null), false);
            var server = (Server)Activator.GetObject(typeof(Server), url);
            // a controller asks from its own worker while another thread polls, as 006's does
            new Thread(() => { try { for (; ; Thread.Sleep(50)) server.IsConnected(1); } catch (Exception) { } }) { IsBackground = true }.Start();
            // Alice Smith with pw1 matches the line the test writes to accounts.txt in the
            // server's working directory.
            server.Connect(1, "http://127.0.0.1:9000/", "Alice Smith", "pw1", null, new Point3d(12, 8, 0), false);
            Assert.True(server.IsConnected(1));
            server.Disconnect(1);
        }
    }

    public class BotServerTests
    {
        [Fact]
        public void QuitAfterAControllerHasComeAndGoneEndsTheProcessSilently()
        {
            var dir = Path.Combine(Path.GetTempPath(), "zalmetro-botserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "accounts.txt"), "Alice Smith pw1\n");
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BotServer.exe");
            // Port argument 0; all three streams are redirected so the test can read the URL, send
            // quit and check stderr.
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 0") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            string line, url = null;
            // The URL is the fifth space-separated word, index 4 after Bot, server, listening and
            // at; if output ends first, url stays null.
            while (url == null && (line = process.StandardOutput.ReadLine()) != null)
                if (line.StartsWith("Bot server listening at ")) url = line.Split(' ')[4];
            var client = AppDomain.CreateDomain("controller", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            ((PassingClient)client.CreateInstanceAndUnwrap(typeof(PassingClient).Assembly.FullName, typeof(PassingClient).FullName)).LogInAndOut(url);
            // Unloading the domain ends the client's channel and its polling thread before quit is
            // sent.
            AppDomain.Unload(client);

            process.StandardInput.WriteLine("quit");
            // Waits up to 15 s and kills a process still running, so it does not outlive the test,
            // which then fails; a clean end means exit code 0 and nothing on stderr.
            var ended = process.WaitForExit(15000);
            if (!ended) process.Kill();
            Assert.True(ended);
            Assert.Equal(0, process.ExitCode);
            Assert.Equal("", process.StandardError.ReadToEnd());
        }

        [Fact]
        public void AgentLogsInThroughTheBotServerOverRemotingAndHearsItsStatus()
        {
            // TestWorld.Ready is called before any account is added to the grid.
            TestWorld.Ready();
            SimulatedGrid.AddAccount("Remote", "Agent", "secret", "Maze", new Vector3(10, 10, 0));
            string url;
            Program.Start(0, out url);
            Assert.StartsWith("tcp://localhost:", url);
            var server = (Server)Activator.GetObject(typeof(Server), url);
            var controller = new ControllerSide();
            // Both subscriptions use agent id 7, the id that Connect and every later call use.
            server.SubscribeAgent(7, controller);
            server.SubscribeMovement(7, controller);

            server.Connect(7, "http://127.0.0.1:9000/", "Remote Agent", "secret", "Maze", new Point3d(12, 8, 0), false);
            Assert.True(server.IsConnected(7));
            // Checked right after Connect returns, so the LoginFinished callback must have arrived
            // by then.
            Assert.Contains("LoginFinished", controller.Statuses);
            var id = UUID.Parse(server.GetId(7));
            Assert.Equal(12f, SimulatedGrid.PositionOf(id).X);

            server.PerformCommand(7, "Clap");
            Assert.True(SimulatedGrid.IsPlaying(id, Animations.CLAP));
            server.MoveTo(7, 20, 8, 0);
            Assert.Equal(1, controller.PathsFinished);
            // PathsFinished is 1 as soon as MoveTo returns, and arrival counts within 3 of (20, 8,
            // 21) on the grid.
            Assert.True(Vector3.Distance(SimulatedGrid.PositionOf(id), new Vector3(20, 8, 21)) < 3);
            lock (controller.Positions) Assert.NotEmpty(controller.Positions);

            server.Disconnect(7);
            Assert.False(server.IsConnected(7));
        }
    }
}
