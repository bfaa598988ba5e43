/*
 * Drives a console agent against the real runtime, launched as a mono process on a copy of the
 * sample platform. The copy is patched with a free agent port and an absolute specification path.
 * After the runtime's agent server accepts connections and Uruk's state arrives through the
 * monitor, bob is moved step by step through federation, institution, transition, scene and scene
 * state, with his state checked after each step. alice, as Citizen, is refused the scene by the
 * runtime and stays on the transition.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Zalmetro.ConnectionServer.Tests
{
    /// <summary>
    /// The console's agent against the live runtime (002's launcher in its own process) on
    /// loopback: requests go to the runtime's dummy agent server (a free port), its events come
    /// back through the XML writer monitor to the console's monitor port 2435.
    /// </summary>
    public class EndToEndTests
    {
        /// <summary>
        /// Polls up to 200 times, 50 ms apart, which is about 10 seconds. It then returns one last
        /// evaluation, so a condition met during the final sleep still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Port 0 lets the OS choose a port. The listener is closed so the runtime can bind that
        /// number.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Reads EiStates["Uruk"], so it can only be called after the runtime has reported the
        /// institution.
        /// </summary>
        private static EiAgent NewAgent(string name, string role)
        {
            var agent = new EiAgent { Name = name };
            var eiState = CausalConnectionServer.EiStates["Uruk"];
            agent.States.Add(new EiAgentState(eiState) { Agent = agent, Role = eiState.Ei.Roles.Find(w => w.Name == role) });
            CausalConnectionServer.AddAgent(agent);
            return agent;
        }

        [Fact]
        public void ConsoleAgentRunsMacro1IntoInitRolesAndAWrongRoleIsRefusedByTheRuntime()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var samples = Path.Combine(dir, "resources", "samples");
            int agentPort = FreePort();
            // The copy goes to the temp folder, so the specification path is made absolute: it no
            // longer sits beside Uruk.xml.
            var platformFile = Path.Combine(Path.GetTempPath(), "e2e-UrukPlatform.xml");
            File.WriteAllText(platformFile, File.ReadAllText(Path.Combine(samples, "UrukPlatform.xml"))
                .Replace("<arg>4343</arg>", "<arg>" + agentPort + "</arg>")
                .Replace("<specification>Uruk.xml</specification>", "<specification>" + Path.Combine(samples, "Uruk.xml") + "</specification>"));

            CausalConnectionServer.Init("localhost", agentPort, new[] { Sample.Load() }, "UrukPlatform", "UrukFederation", null, null);
            CausalConnectionServer.StartExternalAmeliMonitor();
            Process runtime = null;
            try
            {
                runtime = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "es.quatavan.welvinia.melbevan.exe") + "\" ameli -log4j \""
                    + Path.Combine(samples, "log4j.properties") + "\" \"" + platformFile + "\" -event")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir });
                runtime.OutputDataReceived += (s, e) => { };
                runtime.ErrorDataReceived += (s, e) => { };
                runtime.BeginOutputReadLine();
                runtime.BeginErrorReadLine();
                // A successful TCP connect shows the runtime's agent server is listening on the
                // chosen port.
                Assert.True(WaitFor(() => { try { using (new TcpClient("127.0.0.1", agentPort)) return true; } catch (SocketException) { return false; } }));

                // the runtime's StartedEInstitutionEvent reaches the console's monitor
                Assert.True(WaitFor(() => CausalConnectionServer.EiStates.ContainsKey("Uruk")));
                // as the console's "agent bob FisherMan", "par hello.text hi", then macro1's steps
                var bob = NewAgent("bob", "FisherMan");
                var state = bob.States.Single();
                // The property is set before any join, as the console's par command does.
                state.SetProperty("hello.text", "hi");

                Assert.True(bob.JoinFederation(null).IsOk);
                // After joining only the federation, the state is not yet Connected.
                Assert.False(state.Connected);

                Assert.True(bob.JoinInstitution(null).IsOk);
                Assert.True(state.Connected);
                // Joining the institution places bob at root with FisherMan as his current role.
                Assert.Equal("root", state.PsPosition.Name);
                Assert.Equal("FisherMan", state.CurrentRole.Name);

                Assert.True(bob.MoveToTransition("goInitCitizen", null).IsOk);
                Assert.Equal("goInitCitizen", state.Transition.Name);

                Assert.True(bob.MoveToScene("InitRoles", null).IsOk);
                // SceneState is filled in after MoveToScene returns, so it is polled for.
                Assert.True(WaitFor(() => state.SceneState != null));
                Assert.Equal("InitRoles", state.Scene.Name);
                Assert.Equal("START", state.SceneState.CurrentState.Name);

                // Moving to a scene state updates CurrentState at once, with no wait.
                Assert.True(bob.MoveToSceneState("W0", null).IsOk);
                Assert.Equal("W0", state.SceneState.CurrentState.Name);

                // "agent alice Citizen": the sample's scene admits no Citizen, and the runtime says so
                var alice = NewAgent("alice", "Citizen");
                Assert.True(alice.JoinFederation(null).IsOk);
                Assert.True(alice.JoinInstitution(null).IsOk);
                Assert.True(alice.MoveToTransition("goInitCitizen", null).IsOk);
                // The runtime's refusal comes back as a result that is not OK.
                Assert.False(alice.MoveToScene("InitRoles", null).IsOk);
                // After the refusal, alice's position is still the transition.
                Assert.Equal("goInitCitizen", alice.States.Single().PsPosition.Name);
            }
            finally
            {
                // The process is killed only while running and then disposed, even when an
                // assertion failed.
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
