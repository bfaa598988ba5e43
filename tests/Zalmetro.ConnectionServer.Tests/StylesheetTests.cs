using System.IO;
using System.Text;
using Xunit;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using dummy = es.quatavan.welvinia.melbevan.ameli.dummy.events;
using monitor = es.quatavan.welvinia.melbevan.ameli.monitors.events;
using StringXMLEventFormatter = es.quatavan.welvinia.melbevan.ameli.dummy.formatters.StringXMLEventFormatter;

namespace Zalmetro.ConnectionServer.Tests
{
    /// <summary>Each request is rendered as TcpSender.Send renders it and read back by the runtime's agent-server parser.</summary>
    public class StylesheetTests
    {
        private static object Render(MessageBase message, string agent = "bob")
        {
            message.Agent = agent;
            message.Platform = "UrukPlatform";
            message.Federation = "UrukFederation";
            var transformer = TransformationManager.GetTransform(message);
            message.InitStandardArguments();
            message.SetTimeStamp(1234);
            var sb = new StringBuilder();
            transformer.Transform(message.Document, message.Arguments, new StringWriter(sb));
            Assert.DoesNotContain("\n", sb.ToString());
            return new StringXMLEventFormatter().toMELBEVANEvent(sb.ToString());
        }

        [Fact]
        public void JoinRequestsAreReadByTheAgentServer()
        {
            var platform = Assert.IsType<dummy.EnterAgentPlatformEvent>(Render(new EnterPlatformMessage()));
            Assert.Equal("bob", platform.getAgent());
            Assert.Equal("UrukPlatform", platform.getPlatform());

            var federation = Assert.IsType<dummy.EnterAgentFederationEvent>(Render(new EnterFederationMessage()));
            Assert.Equal("UrukFederation", federation.getFederation());

            var institution = Assert.IsType<dummy.EnterAgentEInstitutionEvent>(Render(new EnterEiMessage("Uruk", "Citizen")));
            Assert.Equal("Citizen", institution.getRole());
            Assert.Equal("Uruk", institution.getEInstitution());
            Assert.Equal("bob", institution.getAgent());
        }

        [Fact]
        public void MoveRequestsAreReadByTheAgentServer()
        {
            var ei = Sample.Load();
            var atRoot = Sample.AgentAt(ei, "FisherMan", "root");
            Assert.Equal("root", Assert.IsType<dummy.AccessTransitionsEvent>(Render(new AccessTransitionsMessage(atRoot))).getConversation().getName());

            var toTransition = ei.MainPs.SceneToTransitionArcs.Find(w => w.To.Name == "goInitCitizen").Edges[0];
            var mt = Assert.IsType<dummy.MoveToTransitionEvent>(Render(new MoveToTransitionMessage(atRoot, toTransition, 7)));
            Assert.Equal("goInitCitizen", mt.getTarget().getName());
            Assert.Equal(7, mt.getTarget().getIdentifier());
            Assert.Equal("root", mt.getSource().getName());

            var atTransition = Sample.AgentAt(ei, "FisherMan", "goInitCitizen");
            Assert.Equal("goInitCitizen", Assert.IsType<dummy.AccessScenesEvent>(Render(new AccessScenesMessage(atTransition))).getConversation().getName());
            var conjunction = ei.MainPs.TransitionToSceneArcs.Find(w => w.To.Name == "InitRoles").AgentConjunctions[0];
            var scene = new SceneState(ei.MainPs.GetScene("InitRoles")) { Id = new ConversationAttribute(9, "InitRoles", "InitRolesProtocol", 1, "UrukPS") };
            var ms = Assert.IsType<monitor.MoveToScenesEvent>(Render(new MoveToScenesMessage(atTransition, new[] { conjunction }, new[] { scene })));
            Assert.Equal("InitRoles", ms.getWays()[0].getSceneName());
            Assert.Equal("ONE", ms.getWays()[0].getDestination());
            Assert.Equal(new long[] { 9 }, ms.getWays()[0].getConversationIds());

            var inScene = Sample.AgentAt(ei, "FisherMan", "InitRoles");
            Assert.Equal("InitRoles", Assert.IsType<dummy.ExitSceneEvent>(Render(new ExitSceneMessage(inScene))).getSource().getName());
        }

        [Fact]
        public void SayRequestIsReadByTheAgentServer()
        {
            var ei = Sample.Load();
            var state = Sample.AgentAt(ei, "FisherMan", "InitRoles");
            state.Agent = new EiAgent { Name = "bob" };
            state.EiState.AddSceneState(state.PsPosition, "W0");
            state.SetProperty("hello.text", new Instance("hi"));

            var say = Assert.IsType<dummy.SayMessageEvent>(Render(new SaySceneMessage(state, ei.SceneProtocols[0].Arcs[0].Messages[0])));

            Assert.Equal("W0", say.getState());
            Assert.Equal("inform", say.getMessage().getParticle());
            Assert.Equal("bob", say.getMessage().getSender().getName());
            Assert.Equal("all", say.getMessage().getReceiver().getRole());
            Assert.Equal("InitRoles", say.getConversation().getName());
            Assert.NotNull(say.getMessage().getContent());
        }
    }
}
