/*
 * Holds the fact that an agent left a performative structure within a conversation, with a
 * timestamp, until it is delivered. The constructor stores the layer, the conversation, the agent
 * and the time. inform() calls exitedPerformativeStructure on the layer's eInstitutionMonitor.
 * getDebugMessage() produces the matching text. The argument order is the same as in the entered
 * counterpart.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informExitedPerformativeStructure", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class ExitedPerformativeStructureInformer : MonitorLayer.EventInformer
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
		/// The conversation comes before the agent, which is the order inform() and
		/// getDebugMessage() both rely on.
		/// </summary>
		[LineNumberTable(1105)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ExitedPerformativeStructureInformer(MonitorLayer layer, ConversationAttribute conversationAttribute, AgentAttribute agentAttribute, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			conversation = conversationAttribute;
			agent = agentAttribute;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			163, 231, 191, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// If eInstitutionMonitor on the layer is null at this point, the call throws a
			// NullReferenceException.
			monitorLayer.eInstitutionMonitor.exitedPerformativeStructure(conversation, agent, time);
		}


		[LineNumberTable(1124)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// With time 3, the result ends ",3)". A null conversation or agent prints as "null".
			return new StringBuilder().append("exitedPerformativeStructure(").append(conversation).append(",").append(agent).append(",").append(time).append(")").toString();
		}
	}
}
