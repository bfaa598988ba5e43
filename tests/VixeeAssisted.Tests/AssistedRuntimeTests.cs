/*
 * Runs the assistant against the real runtime, launched as a separate mono process on a copy of
 * the shipped platform file with a free agent port. The connection server gets both institutions
 * and the shipped script. Every SaidMessageEvent is collected through AmeliEventReceived. Once the
 * runtime reports both institutions, two traders each join Uruk and send an InfoRt request through
 * Assist. The test checks that each trader gets its own assistant and its own Assistance scene,
 * and that each receives its own answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using Zalmetro.Tests;

namespace VixeeAssisted.Tests
{
    /// <summary>
    /// The assistant against the live runtime (002's launcher in its own process) on the shipped
    /// platform that holds Uruk and Assistance, with the shipped movie script.
    /// </summary>
    public class AssistedRuntimeTests
    {
        /// <summary>
        /// Every sample, script and executable path below is resolved against the test output
        /// directory.
        /// </summary>
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Binding port 0 lets the OS pick a free loopback port. The listener is stopped so the
        /// runtime can bind that number.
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
        public void TradersEnteringUrukGetEachTheirOwnAssistantInTheirOwnAssistanceWhichAnswersTheirInfoRtRequests()
        {
            // The same port goes into the runtime's platform file and into the connection server's
            // Init.
            int agentPort = FreePort();
            // beside the shipped one, so its relative specification paths still hold
            var platformFile = Path.Combine(BaseDir, "Ei", "test-AssistedPlatform.xml");
            // Only the literal <arg>4343</arg> is replaced. If the shipped file held another
            // value, the runtime would keep that port.
            File.WriteAllText(platformFile, File.ReadAllText(Path.Combine(BaseDir, "Ei", "AssistedPlatform.xml")).Replace("<arg>4343</arg>", "<arg>" + agentPort + "</arg>"));
            var uruk = new ElectronicInstitution(Path.Combine(BaseDir, "Ei", "UrukEi.xml"));
            var assistance = new ElectronicInstitution(Path.Combine(BaseDir, "Ei", "Assistance.xml"));
            // Passing the script path here lets events coming from the runtime drive the shipped
            // script, including the entry action.
            CausalConnectionServer.Init("localhost", agentPort, new[] { uruk, assistance }, "UrukPlatform", "UrukFederation", Path.Combine(BaseDir, "Scripts", "Ameli.xml"), null);
            // the plug-ins are found in the working directory, where the program keeps them
            System.Environment.CurrentDirectory = BaseDir;
            var said = new List<string>();
            // The list is locked on every add and read, because the handler may run on another
            // thread than the test.
            Action<AmeliEvent> heard = e => { if (e is SaidMessageEvent) lock (said) said.Add(e.DisplayDetail); };
            CausalConnectionServer.AmeliEventReceived += heard;
            // The monitor is started before the runtime process so the institutions' start events
            // can reach it.
            CausalConnectionServer.StartExternalAmeliMonitor();
            Process runtime = null;
            try
            {
                runtime = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(BaseDir, "es.quatavan.welvinia.melbevan.exe") + "\" ameli -log4j \""
                    + Path.Combine(BaseDir, "resources", "samples", "log4j.properties") + "\" \"" + platformFile + "\" -event")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = BaseDir });
                // The output and error streams are redirected and drained by empty handlers, so
                // the child is not blocked on a full pipe.
                runtime.OutputDataReceived += (s, e) => { };
                runtime.ErrorDataReceived += (s, e) => { };
                runtime.BeginOutputReadLine();
                runtime.BeginErrorReadLine();
                // EiStates gains an entry as each institution is reported started. Both must be
                // present before any agent joins.
                Assert.True(FakeRuntime.WaitFor(() => CausalConnectionServer.EiStates.ContainsKey("Uruk") && CausalConnectionServer.EiStates.ContainsKey("Assistance")));

                // as the console's "agent tom FisherMan", "joinF", "joinEi", then the same for sue
                var tom = Assist(uruk, said, "tom", "trans.med", "t3", "\"Value 1: " + 15.3 + "\"");
                var sue = Assist(uruk, said, "sue", "offers.price", "t4", "\"Value 1: 12\"</Instance><Instance class=\"string\">\"Value 2: 14\"</Instance><Instance class=\"string\">\"Value 3: 11\"");
                // Different scene ids show that each trader got a separate Assistance scene.
                Assert.NotEqual(tom, sue);
            }
            finally
            {
                // Unsubscribing first stops the handler from touching said once the test is over.
                CausalConnectionServer.AmeliEventReceived -= heard;
                if (runtime != null)
                {
                    // Kill is called only on a running process, since Process.Kill throws once it
                    // has exited.
                    if (!runtime.HasExited) runtime.Kill();
                    runtime.Dispose();
                }
                CausalConnectionServer.StopExternalAmeliMonitor();
            }
        }

        /// <summary>
        /// A trader joins Uruk; its own assistant answers its request for times 1 to the given
        /// one in their own Assistance scene, whose id is returned.
        /// </summary>
        private static int Assist(ElectronicInstitution uruk, List<string> said, string name, string table, string to, string values)
        {
            var trader = new EiAgent { Name = name };
            var fisherMan = uruk.Roles.Single(w => w.Name == "FisherMan");
            // CurrentRole is left unset, and joining the institution fills it.
            trader.States.Add(new EiAgentState(CausalConnectionServer.EiStates["Uruk"]) { Agent = trader, Role = fisherMan });
            CausalConnectionServer.AddAgent(trader);
            Assert.True(trader.JoinFederation(null).IsOk);
            Assert.True(trader.JoinInstitution(null).IsOk);

            // the entry action: the assistant enters Assistance and Comm as PA, the trader Assistance as RtAg, "start" is said
            Assert.True(FakeRuntime.WaitFor(() => { lock (said) return said.Any(w => w.Contains("<Name>pA_" + name + "</Name>") && w.Contains("<FunctionInstance name=\"start\"")); }));
            // The entry action registers the assistant under pA_ plus the trader's name.
            var pA = CausalConnectionServer.Agents["pA_" + name];
            Assert.Equal("PA", pA.GetStateByScene("Assistance").CurrentRole.Name);
            Assert.NotNull(pA.GetStateByScene("Comm"));
            var state = trader.GetStateByScene("Assistance");
            Assert.Equal("RtAg", state.CurrentRole.Name);
            // The matching scene ids show that the trader and its assistant share one Assistance
            // scene.
            Assert.Equal(pA.GetStateByScene("Assistance").SceneState.Id.Id, state.SceneState.Id.Id);
            // The request is said only once the scene has reached W1.
            Assert.True(FakeRuntime.WaitFor(() => state.SceneState.CurrentState.Name == "W1"));

            // request.type and request.params supply the request's content, for example InfoRt
            // with the list [trans.med, t1, t3] for tom.
            state.SetProperty("request.type", new Instance("InfoRt"));
            var parameters = new ListInstance();
            parameters.List.AddRange(new IEiType[] { new Instance(table), new Instance("t1"), new Instance(to) });
            state.SetProperty("request.params", parameters);
            Assert.True(trader.SayMessage("request", state).IsOk);

            // The answer is a val function addressed to this trader in role RtAg, which tells
            // tom's reply apart from sue's.
            Func<string, bool> answer = w => w.Contains("<FunctionInstance name=\"val\"") && w.Contains("<receiver><AgentAttribute><Name>" + name + "</Name><Role>RtAg</Role>");
            Assert.True(FakeRuntime.WaitFor(() => { lock (said) return said.Any(answer); }));
            string reply;
            // Single also checks that exactly one answer reached this trader.
            lock (said) reply = said.Single(answer);
            // values is placed between the first string's opening tag and the list's end tag. For
            // sue it therefore spans three instances: 12, 14 and 11.
            Assert.Contains("<Instance class=\"string\">" + values + "</Instance></ListInstance>", reply);
            Assert.Contains("<sender><AgentAttribute><Name>pA_" + name + "</Name><Role>PA</Role>", reply);
            // Waiting for W1 again confirms the exchange finished before the next trader joins.
            Assert.True(FakeRuntime.WaitFor(() => state.SceneState.CurrentState.Name == "W1"));
            return state.SceneState.Id.Id;
        }
    }
}
