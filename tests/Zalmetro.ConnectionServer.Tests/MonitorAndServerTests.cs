/*
 * Integration tests for the connection server. Monitor events, arriving either as lines on TCP
 * port 2435 or handed to the in-process monitor, update the agents and institution states kept in
 * CausalConnectionServer's static members. The server tests first call Init with the loaded sample
 * and a free port. A few tests use a TcpListener inside the test as the runtime's agent port, to
 * check how TcpSender frames requests with char 23 and matches replies to them. Other tests reach
 * the agent server over .NET Remoting, compose agents with MEF, and run the console exe under mono
 * with piped input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zalmetro.ConnectionServer.AmeliMessages;
using Xunit;
using Zalmetro.ConnectionServer.AgentServer;
using Zalmetro.Ei;
using ameli = es.quatavan.welvinia.melbevan.ameli;

namespace Zalmetro.ConnectionServer.Tests
{
    public class MonitorAndServerTests
    {
        /// <summary>
        /// Builds the XML of a conversation attribute under the fixed performative structure
        /// 1/UrukPS. For example, Ca(2, "goInitCitizen", "transition") names the transition that
        /// bob reaches in the monitor test.
        /// </summary>
        private static string Ca(int id, string name, string type)
        {
            return "<ConversationAttribute><Identifier>" + id + "</Identifier><Name>" + name + "</Name><Type>" + type
                + "</Type><psInstance><Identifier>1</Identifier><Name>UrukPS</Name></psInstance></ConversationAttribute>";
        }

        /// <summary>
        /// Polls up to 100 times, 50 ms apart, which is about five seconds. It then checks once
        /// more, so a condition that turns true on the last sleep still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Port 0 lets the system choose a free port. The listener is stopped again, so the port is
        /// free when Init takes it.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void MonitorLinesOnPort2435MoveTheAgent()
        {
            CausalConnectionServer.Init("localhost", FreePort(), new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            CausalConnectionServer.StartExternalAmeliMonitor();
            try
            {
                TcpClient client = null;
                // A connection to port 2435 is retried within WaitFor's time, since the monitor
                // may not be listening yet.
                WaitFor(() => { try { client = new TcpClient("127.0.0.1", 2435); return true; } catch (SocketException) { return false; } });
                using (client)
                {
                    const string ei = "<eInstitution>Uruk</eInstitution><federation>UrukFederation</federation><platform>UrukPlatform</platform>";
                    // The events follow the order the agent's state is built in: institution
                    // started, agent enters platform, agent enters institution, scene entered as
                    // FisherMan, and then a move to the transition.
                    var lines = new[]
                    {
                        "<FirstLineIsDropped/>",
                        "<StartedEInstitutionEvent>" + ei + "<timeStamp>1</timeStamp></StartedEInstitutionEvent>",
                        "<EnteredAgentPlatformEvent><agent>bob</agent><platform>UrukPlatform</platform><timeStamp>2</timeStamp></EnteredAgentPlatformEvent>",
                        "<EnteredAgentEInstitutionEvent><agent>bob</agent>" + ei + "<timeStamp>3</timeStamp></EnteredAgentEInstitutionEvent>",
                        "<EnteredSceneEvent><target>" + Ca(1, "root", "scene") + "</target><role>FisherMan</role><agent>bob</agent>" + ei + "</EnteredSceneEvent>",
                        "<EnteredTransitionEvent><source>" + Ca(1, "root", "scene") + "</source><target>" + Ca(2, "goInitCitizen", "transition") + "</target><agent>bob</agent>" + ei + "</EnteredTransitionEvent>",
                    };
                    // The lines are ASCII and each ends with a newline, all sent in one write.
                    var bytes = Encoding.ASCII.GetBytes(string.Join("\n", lines) + "\n");
                    client.GetStream().Write(bytes, 0, bytes.Length);

                    // Waits until bob exists and one of his states sits at goInitCitizen, which is
                    // the last event sent.
                    Assert.True(WaitFor(() => CausalConnectionServer.Agents.ContainsKey("bob")
                        && CausalConnectionServer.Agents["bob"].States.Any(w => w.PsPosition != null && w.PsPosition.Name == "goInitCitizen")));
                    var state = CausalConnectionServer.Agents["bob"].GetStateByInstitution("Uruk");
                    Assert.Equal("FisherMan", state.CurrentRole.Name);
                    Assert.Equal("goInitCitizen", state.Transition.Name);
                    // Only the Uruk institution has a state after these events.
                    Assert.Equal(new[] { "Uruk" }, CausalConnectionServer.EiStates.Keys);
                }
            }
            finally
            {
                // Stopped in finally, so the port-2435 listener is released even if an assert
                // fails.
                CausalConnectionServer.StopExternalAmeliMonitor();
            }
        }

        [Fact]
        public void InProcessMonitorEventsMoveTheAgent()
        {
            CausalConnectionServer.Init("localhost", FreePort(), new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            CausalConnectionServer.StartInternalAmeliMonitor();
            try
            {
                // what the runtime's in-process bridge hands on
                var ps = new ameli.content.ConversationAttribute(1, "UrukPS", "ps");
                var monitor = CausalConnectionServer.AmeliMonitor;
                monitor.received(new ameli.monitors.events.StartedEInstitutionEvent(1, "UrukPlatform", "UrukFederation", "Uruk"));
                monitor.received(new ameli.monitors.events.EnteredAgentPlatformEvent("UrukPlatform", "bob"));
                monitor.received(new ameli.monitors.events.EnteredAgentEInstitutionEvent(3, "UrukPlatform", "UrukFederation", "Uruk", "bob"));
                // Scene "root" is given as part of the performative structure ps, with bob
                // entering it as FisherMan.
                monitor.received(new ameli.monitors.events.EnteredSceneEvent(4, "UrukPlatform", "UrukFederation", "Uruk", ps, "bob", null,
                    new ameli.content.ConversationAttribute(1, "root", "scene", ps), "FisherMan"));

                // Handling runs asynchronously, so the test waits until bob has a state with a
                // performative structure position.
                Assert.True(WaitFor(() => CausalConnectionServer.Agents.ContainsKey("bob")
                    && CausalConnectionServer.Agents["bob"].States.Any(w => w.PsPosition != null)));
                var state = CausalConnectionServer.Agents["bob"].GetStateByInstitution("Uruk");
                Assert.Equal("FisherMan", state.CurrentRole.Name);
                Assert.Equal("root", state.Scene.Name);
            }
            finally
            {
                CausalConnectionServer.StopInternalAmeliMonitor();
            }
        }

        [Fact]
        public void InProcessMonitorStoppedRightAfterStartHandlesNoMoreEvents()
        {
            CausalConnectionServer.Init("localhost", FreePort(), new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            // Each of the 20 monitors is started and stopped at once; all are kept so events can
            // still be handed to them after stopping.
            var monitors = new List<AmeliMonitorInternal>();
            for (int i = 0; i < 20; i++)
            {
                CausalConnectionServer.StartInternalAmeliMonitor();
                monitors.Add(CausalConnectionServer.AmeliMonitor);
                CausalConnectionServer.StopInternalAmeliMonitor();
            }

            // Events go to monitors that have all been stopped. The sleep gives any worker still
            // running time to record the institution.
            foreach (var monitor in monitors)
                monitor.received(new ameli.monitors.events.StartedEInstitutionEvent(1, "UrukPlatform", "UrukFederation", "Uruk"));
            Thread.Sleep(500);

            Assert.False(CausalConnectionServer.EiStates.ContainsKey("Uruk"), "the stopped monitor's worker still runs");
        }

        [Fact]
        public void RequestGoesOutOnTheAgentPortAndItsRepliesAreAwaited()
        {
            // the runtime's agent port: reads one request (ended by char 23) and answers with two replies
            var runtime = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 again lets the system pick; the sender below connects to whatever port was
            // assigned.
            runtime.Start();
            var received = Task.Run(() =>
            {
                using (var client = runtime.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var text = new StringBuilder();
                    var buffer = new byte[4096];
                    // Reads until the char 23 that ends the request appears anywhere in the text
                    // received so far.
                    while (text.ToString().IndexOf((char)23) < 0)
                        text.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                    // Two replies, each ended by char 23. The first is checked as the message's
                    // FirstResponse.
                    var replies = Encoding.ASCII.GetBytes("<EnteredAgentPlatformEvent><agent>bob</agent></EnteredAgentPlatformEvent>" + (char)23 + "<CurrentAccessFederationsEvent/>" + (char)23);
                    stream.Write(replies, 0, replies.Length);
                    stream.ReadByte(); // until the sender closes
                    return text.ToString();
                }
            });
            var sender = new TcpSender("bob", "127.0.0.1", ((IPEndPoint)runtime.LocalEndpoint).Port);
            var message = new EnterPlatformMessage { Agent = "bob", Platform = "UrukPlatform" };
            try
            {
                var watch = Stopwatch.StartNew();
                Assert.True(sender.Send(message));
                // Returning within five seconds shows Send took the replies as they came instead
                // of waiting out a timeout.
                Assert.True(watch.ElapsedMilliseconds < 5000, "waited for the reply timeout");
                Assert.Equal("EnteredAgentPlatformEvent", message.FirstResponse.DocumentElement.Name);
            }
            finally
            {
                sender.Stop();
                runtime.Stop();
            }
            // The request reaches the runtime as an EnterAgentPlatformEvent element that carries
            // the agent and platform.
            Assert.StartsWith("<EnterAgentPlatformEvent><agent>bob</agent><platform>UrukPlatform</platform>", received.Result);
        }

        [Fact]
        public void SceneStateReportedByAnInProcessEventBecomesTheScenesCurrentState()
        {
            CausalConnectionServer.Init("localhost", FreePort(), new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            // The institution state is put in place directly, so the scene event below finds Uruk
            // without a monitor running.
            CausalConnectionServer.EiStates["Uruk"] = new ElectronicInstitutionState(CausalConnectionServer.Eis[0]);
            var ps = new ameli.content.ConversationAttribute(-1, "UrukPS", "UrukPS");
            var scene = new ameli.content.ConversationAttribute(0, "InitRoles", "InitRolesProtocol", ps);
            // Playing StartedSceneEvent first creates the InitRoles scene state in its START
            // state, which the next event then moves.
            AmeliEvents.AmeliEventFactory.Create(new ameli.monitors.events.StartedSceneEvent(1, "UrukPlatform", "UrukFederation", "Uruk", ps, scene, "START")).Play();

            var current = AmeliEvents.AmeliEventFactory.Create(new ameli.dummy.events.CurrentSceneStateEvent("UrukPlatform", "UrukFederation", "Uruk", ps, scene, "W0"));

            // Play returns true when applied; Subject is the new state name, "W0".
            Assert.True(current.Play());
            Assert.Equal("W0", current.Subject);
            // The scene has exactly one state entry, and its current state is now W0.
            Assert.Equal("W0", CausalConnectionServer.EiStates["Uruk"].GetSceneStates("InitRoles").Single().CurrentState.Name);
        }

        [Fact]
        public void PlainSendAfterAnUnansweredRequestGetsItsOwnReply()
        {
            // the runtime's agent port: leaves the first request unanswered, answers the second at once
            var runtime = new TcpListener(IPAddress.Loopback, 0);
            runtime.Start();
            var served = Task.Run(() =>
            {
                using (var client = runtime.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var text = new StringBuilder();
                    var buffer = new byte[4096];
                    // Split returns three parts once two char-23 terminators have arrived: the
                    // unanswered request and the ping. Only one Pong is sent back.
                    while (text.ToString().Split((char)23).Length < 3)
                        text.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                    var reply = Encoding.ASCII.GetBytes("<Pong/>" + (char)23);
                    stream.Write(reply, 0, reply.Length);
                    stream.ReadByte(); // until the sender closes
                }
            });
            var sender = new TcpSender("bob", "127.0.0.1", ((IPEndPoint)runtime.LocalEndpoint).Port);
            try
            {
                // The first request gets no reply, so Send reports false.
                Assert.False(sender.Send(new EnterPlatformMessage { Agent = "bob", Platform = "UrukPlatform" }));

                var watch = Stopwatch.StartNew();
                // SendSync must return the Pong meant for the ping and answer well within the
                // reply timeout, even though an earlier request is still unanswered.
                Assert.Equal(new[] { "<Pong/>" }, sender.SendSync("<Ping/>"));
                Assert.True(watch.ElapsedMilliseconds < 5000, "waited for the reply timeout");
            }
            finally
            {
                sender.Stop();
                runtime.Stop();
            }
        }

        /// <summary>
        /// Derives from MarshalByRefObject, so the remote server calls back through a reference to
        /// this object rather than a copy, and Messages fills up here in the test.
        /// </summary>
        public class Callback : MarshalByRefObject, IAgentCallback
        {
            public readonly List<string> Messages = new List<string>();
            public void SayMessage(string message) { Messages.Add(message); }
        }

        [Fact]
        public void RemoteClientListsInstitutionsGetsCallbacksAndRegistersDistinctCustomAgents()
        {
            // no runtime listens on the agent port: joining fails, the agents are registered all the same
            CausalConnectionServer.Init("localhost", FreePort(), new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            CausalConnectionServer.EiStates["Uruk"] = new ElectronicInstitutionState(CausalConnectionServer.Eis[0]);
            var server = (IAgentServer)Activator.GetObject(typeof(IAgentServer), "tcp://localhost:9020/AgentServer");

            Assert.Equal(new[] { "Uruk" }, server.GetEis());
            // Both roles of the Uruk sample, expected in this order.
            Assert.Equal(new[] { "Citizen", "FisherMan" }, server.GetRoles("Uruk"));

            var callback = new Callback();
            server.Subscribe(callback);
            // A separately created AgentServer reaches the callback subscribed through the proxy,
            // so subscribers are shared across server instances.
            new AgentServer.AgentServer().SayMessage("hello all");
            Assert.Equal(new[] { "hello all" }, callback.Messages);

            server.RegisterCustomAgent("ann", "Uruk", "FisherMan", "EiAgent");
            server.RegisterCustomAgent("bea", "Uruk", "Citizen", "EiAgent");
            // Two registrations give two different agent objects, and each keeps its own name and
            // its single state with the role it was given.
            Assert.NotSame(CausalConnectionServer.Agents["ann"], CausalConnectionServer.Agents["bea"]);
            Assert.Equal("ann", CausalConnectionServer.Agents["ann"].Name);
            Assert.Equal("FisherMan", CausalConnectionServer.Agents["ann"].States.Single().Role.Name);
        }

        [Fact]
        public void ClonedAgentIsNotSavedToDisk()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The clone of an agent is saved into an empty folder, and the folder must stay
                // empty.
                new EiAgent { Name = "ann" }.Clone().Save(dir);

                Assert.Empty(Directory.GetFiles(dir));
            }
            finally
            {
                // Deleted recursively, so the check still cleans up if some file was written after
                // all.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AgentExportIsComposedAsAnAgentPlugin()
        {
            // A MEF catalog over the assembly that contains EiAgent.
            var container = new System.ComponentModel.Composition.Hosting.CompositionContainer(
                new System.ComponentModel.Composition.Hosting.AssemblyCatalog(typeof(EiAgent).Assembly));

            // GetExportedValue throws unless exactly one IAgent export is found.
            var agent = container.GetExportedValue<Plugins.IAgent>();

            Assert.IsType<EiAgent>(agent.GetInstance());
        }

        /// <summary>Runs the console exe on the input; with a runtime monitor connected to its port 2435 when asked.</summary>
        private static string RunConsole(string input, bool monitorConnected = false)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // The exe runs under mono with its path quoted, so a base directory containing spaces
            // still works.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Zalmetro.ConnectionServer.exe") + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = dir
            };
            TcpClient monitor = null;
            using (var p = Process.Start(psi))
            {
                // Standard output is read asynchronously before any input is written, so the
                // console never blocks on a full output pipe.
                var output = p.StandardOutput.ReadToEndAsync();
                if (monitorConnected)
                    Assert.True(WaitFor(() => { try { monitor = new TcpClient("127.0.0.1", 2435); return true; } catch (SocketException) { return false; } }));
                p.StandardInput.Write(input);
                // Closing standard input gives the console its end of input.
                p.StandardInput.Close();
                // The process gets 30 seconds and is killed if it has not ended. The monitor
                // connection is closed either way before the assert.
                bool ended = p.WaitForExit(30000);
                if (!ended) p.Kill();
                if (monitor != null) monitor.Close();
                Assert.True(ended, "the console did not end");
                return output.Result;
            }
        }

        [Fact]
        public void ConsoleRunsCommandsAndQuits()
        {
            // The input runs help, then joinF before any agent exists, then a valid agent command,
            // then agent without arguments, then quit. The expected output below follows from that
            // order.
            var output = RunConsole("help\njoinF\nagent bob FisherMan\nagent\nquit\n", monitorConnected: true);

            Assert.Contains("agent <name> <role>", output);
            Assert.Contains("<< Agent changed to: bob", output);
            Assert.Contains("Object reference not set", output); // joinF before any agent
            Assert.Contains("Index was outside the bounds", output); // agent without its arguments
            Assert.Contains("Finished!", output);
        }

        [Fact]
        public void ConsoleEndsAtEndOfInput()
        {
            // With no quit command, reaching the end of input alone must still end the console
            // with "Finished!".
            Assert.Contains("Finished!", RunConsole("help\n"));
        }
    }
}
