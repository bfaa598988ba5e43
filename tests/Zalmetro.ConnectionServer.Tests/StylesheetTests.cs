/*
 * Renders connection-server requests through their XSLT transforms and parses the output with the
 * runtime's XML action formatter, checking that the event type and its fields come through. Render
 * sets the agent, platform and federation, gets the message's transform, sets its standard
 * arguments and a fixed time stamp, and transforms the message document into one line of text. The
 * join, move and say tests build requests from the sample institution loaded by Sample. The last
 * test runs the platform stylesheet with the parameters the project gives it and reads the result
 * with the runtime's platform loader.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Xunit;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using dummy = es.quatavan.welvinia.melbevan.ameli.dummy.events;
using monitor = es.quatavan.welvinia.melbevan.ameli.monitors.events;
using XMLActionFormatter = es.quatavan.welvinia.melbevan.ameli.dummy.formatters.XMLActionFormatter;
using PlatformProperties = es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties;

namespace Zalmetro.ConnectionServer.Tests
{
    /// <summary>Each request is rendered as TcpSender.Send renders it and read back by the runtime's agent-server action parser.</summary>
    public class StylesheetTests
    {
        /// <summary>
        /// Returns whatever object the formatter builds, so callers check its type with
        /// Assert.IsType; the agent defaults to "bob", which the join test expects back.
        /// </summary>
        private static object Render(MessageBase message, string agent = "bob")
        {
            message.Agent = agent;
            message.Platform = "UrukPlatform";
            message.Federation = "UrukFederation";
            // The steps follow the order the class summary gives for TcpSender.Send, and the fixed
            // time stamp 1234 keeps the rendered text the same on every run.
            var transformer = TransformationManager.GetTransform(message);
            message.InitStandardArguments();
            message.SetTimeStamp(1234);
            var sb = new StringBuilder();
            transformer.Transform(message.Document, message.Arguments, new StringWriter(sb));
            // A newline anywhere in the rendered request fails the test before it is parsed.
            Assert.DoesNotContain("\n", sb.ToString());
            // The text is parsed with JDOM through the Java types referenced here, and only the
            // root element is handed to the formatter.
            var request = new org.jdom.input.SAXBuilder().build(new java.io.StringReader(sb.ToString())).getRootElement();
            return new XMLActionFormatter().toMELBEVANActionEvent(request);
        }

        [Fact]
        public void JoinRequestsAreReadByTheAgentServer()
        {
            // Assert.IsType both checks the event type and casts to it, so its getters can be
            // read.
            var platform = Assert.IsType<dummy.EnterAgentPlatformEvent>(Render(new EnterPlatformMessage()));
            Assert.Equal("bob", platform.getAgent());
            Assert.Equal("UrukPlatform", platform.getPlatform());

            var federation = Assert.IsType<dummy.EnterAgentFederationEvent>(Render(new EnterFederationMessage()));
            Assert.Equal("UrukFederation", federation.getFederation());

            // EnterEiMessage takes the institution name first and the role second, as the getters
            // below confirm.
            var institution = Assert.IsType<dummy.EnterAgentEInstitutionEvent>(Render(new EnterEiMessage("Uruk", "Citizen")));
            Assert.Equal("Citizen", institution.getRole());
            Assert.Equal("Uruk", institution.getEInstitution());
            Assert.Equal("bob", institution.getAgent());
        }

        [Fact]
        public void MoveRequestsAreReadByTheAgentServer()
        {
            var ei = Sample.Load();
            // Requests from an agent at the root node report root as the conversation name.
            var atRoot = Sample.AgentAt(ei, "FisherMan", "root");
            Assert.Equal("root", Assert.IsType<dummy.AccessTransitionsEvent>(Render(new AccessTransitionsMessage(atRoot))).getConversation().getName());

            // The first edge of the arc leading into goInitCitizen; the 7 passed with it comes
            // back as the target's identifier.
            var toTransition = ei.MainPs.SceneToTransitionArcs.Find(w => w.To.Name == "goInitCitizen").Edges[0];
            var mt = Assert.IsType<dummy.MoveToTransitionEvent>(Render(new MoveToTransitionMessage(atRoot, toTransition, 7)));
            Assert.Equal("goInitCitizen", mt.getTarget().getName());
            Assert.Equal(7, mt.getTarget().getIdentifier());
            Assert.Equal("root", mt.getSource().getName());

            var atTransition = Sample.AgentAt(ei, "FisherMan", "goInitCitizen");
            Assert.Equal("goInitCitizen", Assert.IsType<dummy.AccessScenesEvent>(Render(new AccessScenesMessage(atTransition))).getConversation().getName());
            var conjunction = ei.MainPs.TransitionToSceneArcs.Find(w => w.To.Name == "InitRoles").AgentConjunctions[0];
            // Conversation id 9 given to this scene state is what the monitor event lists as the
            // conversation ids of its single way.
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
            // The say request needs a named agent, a START state registered at the agent's
            // position and a hello.text property; the content is only checked to be present.
            state.Agent = new EiAgent { Name = "bob" };
            state.EiState.AddSceneState(state.PsPosition, "START");
            state.SetProperty("hello.text", new Instance("hi"));

            // The first message of the first arc of the institution's first scene protocol; its
            // particle, receiver role and conversation are checked below.
            var say = Assert.IsType<dummy.SayMessageEvent>(Render(new SaySceneMessage(state, ei.SceneProtocols[0].Arcs[0].Messages[0])));

            Assert.Equal("START", say.getState());
            Assert.Equal("inform", say.getMessage().getParticle());
            Assert.Equal("bob", say.getMessage().getSender().getName());
            Assert.Equal("all", say.getMessage().getReceiver().getRole());
            Assert.Equal("InitRoles", say.getConversation().getName());
            Assert.NotNull(say.getMessage().getContent());
        }
    
        [Fact]
        public void PlatformFileIsReadByTheRuntime()
        {
            // the input and parameters ZalmetroProject.Save gives the stylesheet
            var input = new XmlDocument();
            // The absolute sample path put in here must come back unchanged as the institution's
            // specification in the loaded file.
            input.LoadXml("<root><platform>UrukPlatform</platform><federation>UrukFederation</federation><institution><name>Uruk</name><path>" + Sample.Path + "</path></institution></root>");
            var args = new XsltArgumentList();
            // With startDummy true and an empty agent launcher, the file is expected to list the
            // dummy agent server with argument 4343 and the writer monitor with port 2435.
            args.AddParam("startDummy", string.Empty, true);
            args.AddParam("agentLauncher", string.Empty, string.Empty);
            var xslt = new XslCompiledTransform();
            xslt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Transformations", "AmeliPlatform.xslt"));
            var file = Path.Combine(Path.GetTempPath(), "ameli.xml");
            using (var writer = File.CreateText(file))
                xslt.Transform(input, args, writer);

            var platform = new PlatformProperties();
            Assert.True(platform.load(file));

            Assert.Equal("UrukPlatform", platform.getName());
            Assert.Equal(new[] { "4343" }, platform.getService("es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer").getArgs());
            Assert.Equal(new[] { "-xml", "-port", "2435", "-host", "localhost" }, platform.getService("es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterPlatformMonitor").getArgs());
            Assert.Equal(Sample.Path, platform.getFederation("UrukFederation").getEInstitution("Uruk").getSpecification());
        }
    }
}
