/*
 * Tests the agent server's subscriber handling and an end-to-end run of the VW script against the
 * institution runtime, which is started as a separate process. The subscription tests call
 * AgentServer directly with a proxy to a port nobody listens on, or with a listener that
 * unsubscribes others in the middle of a broadcast. The end-to-end test follows this sequence: it
 * initialises the connection server, starts the external monitor, launches the runtime under mono
 * with a rewritten platform file and waits for the Uruk state. It then drives registered agents
 * through PerformVwAction over the remoting endpoint and checks what the subscriber hears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using Zalmetro.ConnectionServer.AgentServer;

namespace Zalmetro.ConnectionServer.Tests
{
    /// <summary>
    /// A remote client on tcp 9020 against the live runtime, with the console's shipped VW script
    /// (Scripts/Vw.xml): its action moves the agent and says a message with the client's argument,
    /// and a subscriber hears the said message.
    /// </summary>
    public class RemoteAgentScriptTests
    {
        /// <summary>
        /// Polls every 50 ms, up to 200 times or about ten seconds, and returns the condition's
        /// final value, so a condition that turns true during the last wait is still seen.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Port 0 lets the system pick a free loopback port; the listener is started to learn the
        /// port and then stopped, so the caller can use that number.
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
        public void AClientWhoseSubscriberIsGoneBlocksNoNewSubscriber()
        {
            // the callback of a client that has ended: any call on it fails
            var gone = (IAgentCallback)Activator.GetObject(typeof(IAgentCallback), "tcp://localhost:" + FreePort() + "/Callback");
            var service = new AgentServer.AgentServer();
            var callback = new MonitorAndServerTests.Callback();
            // The proxy to the dead port is subscribed first; the live callback must still be
            // added after it and receive the broadcast.
            service.Subscribe(gone);
            try
            {
                service.Subscribe(callback);
                service.SayMessage("hello");
                Assert.Equal(new[] { "hello" }, callback.Messages);
            }
            finally
            {
                // Unsubscribes the live callback even when an assertion above fails.
                service.UnSubscribe(callback);
            }
        }

        [Fact]
        public void AClientWhoseSubscriberIsGoneBlocksNoOtherFromLeaving()
        {
            var gone = (IAgentCallback)Activator.GetObject(typeof(IAgentCallback), "tcp://localhost:" + FreePort() + "/Callback");
            var service = new AgentServer.AgentServer();
            var callback = new MonitorAndServerTests.Callback();
            service.Subscribe(gone);
            service.Subscribe(callback);
            // The live callback leaves first and the dead one after it; once both are gone, the
            // broadcast must reach no one, so the message list stays empty.
            service.UnSubscribe(callback);
            service.UnSubscribe(gone);
            service.SayMessage("hello");
            Assert.Empty(callback.Messages);
        }

        /// <summary>Unsubscribes the others, from a thread of their own as remoting calls come, when it hears a message.</summary>
        private class LastListener : MonitorAndServerTests.Callback, IAgentCallback
        {
            public IAgentCallback[] Leaving;
            /// <summary>
            /// Records the message, then unsubscribes every callback in Leaving through a new
            /// AgentServer on a new thread and joins it, so the removal happens while the broadcast
            /// to this listener is still running.
            /// </summary>
            void IAgentCallback.SayMessage(string message)
            {
                SayMessage(message);
                var t = new Thread(() => { foreach (var c in Leaving) new AgentServer.AgentServer().UnSubscribe(c); });
                t.Start();
                t.Join();
            }
        }

        [Fact]
        public void SubscribersLeavingWhileAMessageIsBroadcastStopNoBroadcast()
        {
            var service = new AgentServer.AgentServer();
            var first = new MonitorAndServerTests.Callback();
            var second = new MonitorAndServerTests.Callback();
            // last is subscribed after first and second and removes both of them when it hears the
            // message.
            var last = new LastListener { Leaving = new IAgentCallback[] { first, second } };
            service.Subscribe(first);
            service.Subscribe(second);
            service.Subscribe(last);
            try
            {
                service.SayMessage("bye");
                // Only last is checked: it must receive bye even though the subscribers change
                // during the broadcast.
                Assert.Equal(new[] { "bye" }, last.Messages);
            }
            finally
            {
                service.UnSubscribe(last);
            }
        }

        [Fact]
        public void VwScriptLineMovesAndSaysTheClientsArgumentAndSubscribersHearIt()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var samples = Path.Combine(dir, "resources", "samples");
            int agentPort = FreePort();
            var platformFile = Path.Combine(Path.GetTempPath(), "vw-UrukPlatform.xml");
            // Writes a copy of the sample platform file to the temp folder with the agent port
            // replaced by the free port and the specification set to the full path of Uruk.xml, so
            // the runtime and Init below use the same port.
            File.WriteAllText(platformFile, File.ReadAllText(Path.Combine(samples, "UrukPlatform.xml"))
                .Replace("<arg>4343</arg>", "<arg>" + agentPort + "</arg>")
                .Replace("<specification>Uruk.xml</specification>", "<specification>" + Path.Combine(samples, "Uruk.xml") + "</specification>"));

            // Initialises the connection server with the sample institution, the platform and
            // federation names and the console's VW script; the finally block stops the monitor
            // started next.
            CausalConnectionServer.Init("localhost", agentPort, new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, Path.Combine(dir, "Scripts", "Vw.xml"));
            CausalConnectionServer.StartExternalAmeliMonitor();
            Process runtime = null;
            var callback = new MonitorAndServerTests.Callback();
            // A remoting proxy to the agent server at tcp 9020; no connection is made until the
            // first call on it.
            var server = (IAgentServer)Activator.GetObject(typeof(IAgentServer), "tcp://localhost:9020/AgentServer");
            try
            {
                // Runs the runtime under mono with its log4j settings and the rewritten platform
                // file; output and error are redirected and read asynchronously with empty
                // handlers, so full pipes cannot block the process.
                runtime = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "es.quatavan.welvinia.melbevan.exe") + "\" ameli -log4j \""
                    + Path.Combine(samples, "log4j.properties") + "\" \"" + platformFile + "\" -event")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir });
                runtime.OutputDataReceived += (s, e) => { };
                runtime.ErrorDataReceived += (s, e) => { };
                runtime.BeginOutputReadLine();
                runtime.BeginErrorReadLine();
                // Waits up to about ten seconds for the runtime to report the Uruk institution.
                Assert.True(WaitFor(() => CausalConnectionServer.EiStates.ContainsKey("Uruk")));

                server.Subscribe(callback);
                Assert.Contains("PlanSayMessage", server.GetVwScript());
                Assert.True(server.RegisterAgent("bob", "Uruk", "FisherMan").IsOk);

                // The argument pair names hello.text and the value the said message must carry.
                Assert.True(server.PerformVwAction("bob", "sayHello", null, new[] { "hello.text", "hey there" }).IsOk);
                // The action moved bob's only state into the InitRoles scene.
                var state = CausalConnectionServer.Agents["bob"].States.Single();
                Assert.Equal("InitRoles", state.Scene.Name);
                // The message reaches the subscriber asynchronously, so the test polls for it; it
                // must hold the argument as a string instance and bob's name.
                Assert.True(WaitFor(() => callback.Messages.Count > 0));
                Assert.Contains("<Instance class=\"string\">\"hey there\"</Instance>", callback.Messages.Single());
                Assert.Contains("<Name>bob</Name>", callback.Messages.Single());

                // a Citizen has no way to the message: the script line refuses
                Assert.True(server.RegisterAgent("carl", "Uruk", "Citizen").IsOk);
                var refused = server.PerformVwAction("carl", "sayHello", null, new[] { "hello.text", "yo" });
                Assert.False(refused.IsOk);
                Assert.Contains("Could not create plan", refused.Message);
            }
            finally
            {
                // Runs even when an assertion fails: the subscriber leaves, the runtime is killed
                // if it is still running and then disposed, and the monitor is stopped.
                server.UnSubscribe(callback);
                if (runtime != null)
                {
                    if (!runtime.HasExited) runtime.Kill();
                    runtime.Dispose();
                }
                CausalConnectionServer.StopExternalAmeliMonitor();
            }
        }
    }
}
