/*
 * Runs the shipped movie script on one trader's InfoRt request inside a single process, against a
 * fake runtime. It builds the Assistance institution state by hand. The trader and its personal
 * assistant are both placed in scene 5 at W2, and the assistant is registered in the static
 * assistant map. The request is dispatched as a SaidMessageEvent. The test then checks that the
 * first message the fake runtime receives is a SayMessageEvent from pA_trader to the trader,
 * carrying the computed value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using Zalmetro.Tests;

namespace VixeeAssisted.Tests
{
    public class ActionTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void ShippedScriptHandsTheTradersInfoRtRequestToItsAssistantWhichAnswersTheValues()
        {
            // The only canned reply, for SayMessageEvent, is a failure event. The assertions
            // inspect what the assistant sends, not the outcome.
            var replies = new Dictionary<string, string> { { "SayMessageEvent", "<SayMessageFailedEvent/>" } };
            using (var runtime = new FakeRuntime(replies))
            {
                var ei = new ElectronicInstitution(Path.Combine(BaseDir, "Ei", "Assistance.xml"));
                // Points the connection server at the fake runtime's loopback port with only the
                // Assistance institution.
                CausalConnectionServer.Init("localhost", runtime.Port, new[] { ei }, "UrukPlatform", "UrukFederation", null, null);
                var eiState = new ElectronicInstitutionState(ei);
                // The state is keyed by the name that the dispatched event's eInstitution element
                // carries.
                CausalConnectionServer.EiStates["Assistance"] = eiState;
                // trader "trader" and its assistant in scene Assistance, after the trader's request (as the entry action leaves them)
                var scene = new ConversationAttribute(5, "Assistance", "AssistanceProtocol", 1, "AssistancePS");
                var trader = new EiAgent { Name = "trader" };
                var rtAg = ei.Roles.Single(w => w.Name == "RtAg");
                trader.States.Add(new EiAgentState(eiState) { Agent = trader, Role = rtAg, CurrentRole = rtAg, PsPosition = scene });
                CausalConnectionServer.AddAgent(trader);
                // The assistant reads the sample tables under the output directory, which yield
                // the 15.3 checked below.
                var pA = new PersonalAssistant(new RuntimeAgent(trader)) { TracPastFolder = Path.Combine(BaseDir, "Trac/Past/") };
                var role = ei.Roles.Single(w => w.Name == "PA");
                pA.States.Add(new EiAgentState(eiState) { Agent = pA, Role = role, CurrentRole = role, PsPosition = scene });
                // The scene state is created at W2, the same state the dispatched event reports.
                eiState.AddSceneState(scene, "W2");
                eiState.GetSceneState(scene).Variables["r"] = new Instance("trader");
                // The entry is placed in a static map, so it stays there after the test ends.
                AgentEnteredAssistedInstitution._personalAssistants["trader"] = pA;
                var script = CausalConnectionServer.LoadScriptFile(Path.Combine(BaseDir, "Scripts", "Ameli.xml"));
                var request = new XmlDocument();
                request.LoadXml("<SaidMessageEvent><agent>trader</agent><eInstitution>Assistance</eInstitution><state>W2</state>"
                    + "<SceneMessage><particle>request</particle><sender><AgentAttribute><Name>trader</Name><Role>RtAg</Role></AgentAttribute></sender>"
                    + "<receiver><AgentAttribute><Name>pA_trader</Name><Role>PA</Role></AgentAttribute></receiver><content><FunctionInstance name=\"request\"><ListInstance>"
                    + "<Instance class=\"string\">\"InfoRt\"</Instance><ListInstance><Instance class=\"string\">\"trans.med\"</Instance><Instance class=\"string\">\"t1\"</Instance><Instance class=\"string\">\"t3\"</Instance></ListInstance>"
                    + "</ListInstance></FunctionInstance></content></SceneMessage>"
                    + "<ConversationAttribute><Identifier>5</Identifier><Name>Assistance</Name><Type>AssistanceProtocol</Type></ConversationAttribute></SaidMessageEvent>");

                // the plug-ins are found in the working directory, where the program keeps them
                System.Environment.CurrentDirectory = BaseDir;
                // The answer is awaited below, because it may reach the fake runtime after
                // Dispatch returns.
                new ScriptDirector(script).Dispatch(new SaidMessageEvent(request));

                Assert.True(FakeRuntime.WaitFor(() => runtime.Requests.Count > 0));
                // Requests[0] is the first message the fake runtime received, and it is expected
                // to be the answer.
                var answer = runtime.Requests[0];
                Assert.StartsWith("<SayMessageEvent><state>W2</state>", answer);
                Assert.Contains("<sender><AgentAttribute><Name>pA_trader</Name><Role>PA</Role></AgentAttribute></sender><receiver><AgentAttribute><Name>trader</Name><Role>RtAg</Role>", answer);
                // 15.3 is concatenated through ToString, so the expected text uses the current
                // culture's decimal separator.
                Assert.Contains("<FunctionInstance name=\"val\"><ListInstance><Instance class=\"string\">\"InfoRt\"</Instance><ListInstance><Instance class=\"string\">\"Value 1: " + 15.3 + "\"</Instance></ListInstance></ListInstance></FunctionInstance>", answer);
            }
        }
    }
}
