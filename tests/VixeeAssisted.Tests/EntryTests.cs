/*
 * Runs the shipped script's entry action for a trader entering Uruk, against a fake runtime that
 * refuses every platform and institution join. A static constructor registers one memory log
 * target whose messages collect in Logged. The test builds both institution states, the trader ann
 * and a project whose manager avatar sits on server 0. It dispatches an
 * EnteredAgentEInstitutionEvent and then checks four things: the assistant's platform entry is the
 * first request, ann is registered as RtAg in Assistance, the manager's login is logged, and
 * pA_ann stays known while no personal assistant is kept for ann.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using SLog;
using Xunit;
using Zalmetro;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Controllers;
using Zalmetro.Controllers.SecondLife;
using Zalmetro.Ei;
using Zalmetro.Tests;

namespace VixeeAssisted.Tests
{
    public class EntryTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The list is static and filled from whichever thread logs, so every access locks it.
        /// </summary>
        private static readonly List<string> Logged = new List<string>();

        static EntryTests()
        {
            // added once: the logger is shared by every thread of the process
            var target = new MemoryTarget();
            target.Logged += e => { lock (Logged) Logged.Add(e.FormattedMessage); };
            LogManager.Targets.Add(target);
        }

        [Fact]
        public void ShippedScriptRunsTheEntryActionWhichRegistersTheAssistantTheTraderAndLogsInTheManager()
        {
            // the runtime refuses every join: the action goes on to the manager's avatar
            var replies = new Dictionary<string, string>
            {
                { "EnterAgentPlatformEvent", "<EnterAgentPlatformFailedEvent/>" + (char)23 + "<CurrentAccessFederationsEvent/>" },
                { "EnterAgentEInstitutionEvent", "<EnterAgentEInstitutionFailedEvent/>" }
            };
            using (var runtime = new FakeRuntime(replies))
            {
                var uruk = new ElectronicInstitution(Path.Combine(BaseDir, "Ei", "UrukEi.xml"));
                var assistance = new ElectronicInstitution(Path.Combine(BaseDir, "Ei", "Assistance.xml"));
                CausalConnectionServer.Init("localhost", runtime.Port, new[] { uruk, assistance }, "UrukPlatform", "UrukFederation", null, null);
                // The institution states are set by hand, because no runtime reports the
                // institutions started.
                CausalConnectionServer.EiStates["Uruk"] = new ElectronicInstitutionState(uruk);
                CausalConnectionServer.EiStates["Assistance"] = new ElectronicInstitutionState(assistance);
                var trader = new EiAgent { Name = "ann" };
                var fisherMan = uruk.Roles.Single(w => w.Name == "FisherMan");
                // ann is placed in Uruk as FisherMan, as she would be after joining.
                trader.States.Add(new EiAgentState(CausalConnectionServer.EiStates["Uruk"]) { Agent = trader, Role = fisherMan, CurrentRole = fisherMan });
                CausalConnectionServer.AddAgent(trader);
                // the manager's avatar of the project, on the first registered server
                var project = new ZalmetroProject();
                // The avatar's Server value 0 refers to this server's Id.
                project.Servers.Add(new ServerData { Id = 0, Name = "grid", Url = "http://127.0.0.1:9000/" });
                project.AddAvatar(new AvatarData { Id = 0, Server = 0, UserName = "Assistant Manager" });
                // the plug-ins are found in the working directory, where the program keeps them
                System.Environment.CurrentDirectory = BaseDir;
                // ServerManager.Servers is static, so the server is added only if no earlier test
                // in the process added one.
                if (ServerManager.Servers.Count == 0)
                    ServerManager.Servers.Add(new SlServerEiAgents());
                var script = CausalConnectionServer.LoadScriptFile(Path.Combine(BaseDir, "Scripts", "Ameli.xml"));
                var entered = new XmlDocument();
                entered.LoadXml("<EnteredAgentEInstitutionEvent><agent>ann</agent><eInstitution>Uruk</eInstitution><federation>UrukFederation</federation><platform>UrukPlatform</platform><timeStamp>3</timeStamp></EnteredAgentEInstitutionEvent>");

                // Dispatch hands the entered event to the script, which runs the entry action.
                new Zalmetro.ConnectionServer.MovieScript.ScriptDirector(script).Dispatch(AmeliEventFactory.Create(entered));

                // the trader's registration is the action's last request before the manager's login (an
                // earlier test's assistant may log its own login meanwhile)
                Assert.True(FakeRuntime.WaitFor(() => { lock (runtime.Requests) return runtime.Requests.Any(w => w.Contains("<role>RtAg</role><agent>ann</agent>")); }));
                // The manager's login shows only as a log message captured by the static target.
                Assert.True(FakeRuntime.WaitFor(() => { lock (Logged) return Logged.Contains("Connecting as 'Assistant Manager'"); }));
                // The assistant's platform entry must be the first request the action sends.
                Assert.StartsWith("<EnterAgentPlatformEvent><agent>pA_ann</agent>", runtime.Requests[0]);
                Assert.Contains(runtime.Requests, w => w.Contains("<role>RtAg</role><agent>ann</agent><eInstitution>Assistance</eInstitution>"));
                // pA_ann stays registered with the connection server even though the runtime
                // refused its joins.
                Assert.True(CausalConnectionServer.Agents.ContainsKey("pA_ann"));
                // a refused registration keeps no assistant for the trader
                Assert.False(AgentEnteredAssistedInstitution._personalAssistants.ContainsKey("ann"));
            }
        }
    }
}
