/*
 * Records that an agent entered a performative structure, tied to a conversation and a time, so
 * the event can be delivered later. The constructor stores the layer, the conversation, the agent
 * and the timestamp. inform() calls enteredPerformativeStructure on the layer's
 * eInstitutionMonitor with the conversation first and the agent second. getDebugMessage() formats
 * that same call for logging.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informEnteredPerformativeStructure", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class EnteredPerformativeStructureInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute conversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal AgentAttribute agent;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		/// <summary>
		/// The constructor takes the conversation before the agent, the same order that inform()
		/// uses when it passes them to the monitor.
		/// </summary>
		[LineNumberTable(1060)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EnteredPerformativeStructureInformer(MonitorLayer layer, ConversationAttribute conversationAttribute, AgentAttribute agentAttribute, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			conversation = conversationAttribute;
			agent = agentAttribute;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			163, 186, 191, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The monitor is looked up through monitorLayer on each call, so a monitor replaced on
			// the layer after construction is the one that receives the event.
			monitorLayer.eInstitutionMonitor.enteredPerformativeStructure(conversation, agent, time);
		}


		[LineNumberTable(1079)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// For a timestamp of 42, the text ends in ",42)". Any null field appears as "null".
			return new StringBuilder().append("enteredPerformativeStructure(").append(conversation).append(",").append(agent).append(",").append(time).append(")").toString();
		}
	}
}
