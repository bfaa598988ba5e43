/*
 * Checks how the runtime's events and attributes keep their values. Kernel events and attributes
 * are compared with equals, and attributes are written to XML and parsed back. Monitor events are
 * turned into single text lines and back, norm engine events are written to XML and back, and a
 * content key rename is checked. Reparse sends each element through its wire text, so values that
 * only survive in memory do not pass.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.xml;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    public class ContentAndEventTests
    {
        /// <summary>
        /// Conversation 3, "auction", inside performative structure 1, "market"; every test builds
        /// a new one, so equality is by value.
        /// </summary>
        static ConversationAttribute Scene() =>
            new ConversationAttribute(3L, "auction", "Auction", new ConversationAttribute(1L, "market", "Market"));

        // The text an element makes on the wire, parsed back.
        static Element Reparse(Element element) =>
            new SAXBuilder().build(new java.io.StringReader(new XMLOutputter().outputString(element))).getRootElement();

        [Fact]
        public void KernelEventCarriesItsAgentAndConversation()
        {
            var exit = new DefaultExitSceneEvent(42L, Scene(), new AgentAttribute("bob", "Buyer"));

            Assert.Equal("bob", exit.getAgent().getName());
            Assert.Equal("Buyer", exit.getAgent().getRole());
            Assert.Equal(3L, exit.getConversation().getIdentifier());
            Assert.Equal("market", exit.getConversation().getPerformativeStructure().getName());
            Assert.True(exit.equals(new DefaultExitSceneEvent(42L, Scene(), new AgentAttribute("bob", "Buyer"))));
            // Events that differ only in the agent's role are not equal.
            Assert.False(exit.equals(new DefaultExitSceneEvent(42L, Scene(), new AgentAttribute("bob", "Seller"))));
        }

        [Fact]
        public void AttributesWrittenAsXmlReadBackEqual()
        {
            var agent = new AgentAttribute("bob", "Buyer");
            var scene = Scene();

            Assert.True(agent.equals(AgentAttributeXml.toAgentAttribute(Reparse(AgentAttributeXml.toElement(agent)))));
            Assert.True(scene.equals(ConversationAttributeXml.toConversationAttribute(Reparse(ConversationAttributeXml.toElement(scene)))));
        }

        [Fact]
        public void MonitorEventsWrittenAsXmlLinesReadBackEqual()
        {
            // Each monitor event becomes one text line and is rebuilt from that line.
            var formatter = new StringXMLFormatter();
            var way = new WayAttribute("ONE", "Buyer", "auction", new long[] { 3L }, new[] { new AgentAttribute("bob", "Buyer") });
            var moved = new MoveToScenesEvent(11L, "platform", "federation", "fishing", Scene().getPerformativeStructure(), "bob", Scene(), new[] { way });
            var entered = new EnteredSceneEvent(12L, "platform", "federation", "fishing", Scene().getPerformativeStructure(), "bob", null, Scene(), "Buyer");

            string line = formatter.toString(moved);
            // No newline is allowed, so events can be stored and read back one per line.
            Assert.DoesNotContain("\n", line);
            Assert.True(moved.equals(formatter.toMonitorEvent(line)));
            Assert.True(entered.equals(formatter.toMonitorEvent(formatter.toString(entered))));
        }

        [Fact]
        public void RenamingAnElementToAKeyWithASpaceKeepsTheElement()
        {
            var data = new ContentDataType();
            Assert.True(data.addElement("price", new java.lang.Integer(5)));

            // A key with a space is refused: the call returns false and the old key keeps its
            // value of 5.
            Assert.False(data.changeElementKey("price", "unit price"));
            Assert.True(data.isKey("price"));
            Assert.Equal(5, ((java.lang.Integer) data.getElementValue("price")).intValue());
        }

        [Fact]
        public void NormEngineEventsReadBackOnlyValueClasses()
        {
            var agent = new AgentAttribute("bob", "Buyer");
            var position = new NormativePositionImpl(new[] { agent }, Scene(), new[] { "pay" });
            var changed = new ChangedAgentPropertyAction(agent, "credit", new java.lang.Integer(5), 7L);
            var added = (NormativePositionAddedEvent) NormEngineEventXMLFormatter.toNormEngineEvent(
                Reparse(NormEngineEventXMLFormatter.toElement(new NormativePositionAddedEvent(position, 8L))));
            var read = (ChangedAgentPropertyAction) NormEngineEventXMLFormatter.toNormEngineEvent(Reparse(NormEngineEventXMLFormatter.toElement(changed)));

            // The normative position is rebuilt with its agents, scene and actions equal to the
            // original.
            Assert.True(position.equals(added.getNormativePosition()));
            Assert.Equal(5, ((java.lang.Integer) read.getValue()).intValue());
            // A value of any other class, here a peer resource element, is not built.
            var other = new ChangedAgentPropertyAction(agent, "credit", new es.quatavan.welvinia.melbevan.ameli.onp2p.model.EIInstanciableElement(), 7L);
            Assert.Null(NormEngineEventXMLFormatter.toNormEngineEvent(Reparse(NormEngineEventXMLFormatter.toElement(other))));
        }
    }
}
