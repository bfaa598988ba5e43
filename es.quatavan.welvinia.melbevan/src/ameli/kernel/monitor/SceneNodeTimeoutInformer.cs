/*
 * Records that a scene node timed out for an agent in a conversation, with a time, and reports it
 * on demand. The constructor stores the layer, the conversation, the agent and the timestamp.
 * inform() passes them to sceneNodeTimeout on the layer's eInstitutionMonitor. getDebugMessage()
 * prints the same arguments as a call.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informSceneNodeTimeout", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class SceneNodeTimeoutInformer : MonitorLayer.EventInformer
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
		/// The conversation precedes the agent, matching the order used in inform() and in the
		/// debug text.
		/// </summary>
		[LineNumberTable(1284)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SceneNodeTimeoutInformer(MonitorLayer layer, ConversationAttribute conversationAttribute, AgentAttribute agentAttribute, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			conversation = conversationAttribute;
			agent = agentAttribute;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			164, 154, 159, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The monitor is fetched from monitorLayer on each call. If the layer's
			// eInstitutionMonitor is null, this throws a NullReferenceException.
			monitorLayer.eInstitutionMonitor.sceneNodeTimeout(conversation, agent, time);
		}


		[LineNumberTable(1302)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// For time 500, the output is "sceneNodeTimeout(", then the conversation's text, a
			// comma, the agent's text, and ",500)".
			return new StringBuilder().append("sceneNodeTimeout(").append(conversation).append(",").append(agent).append(",").append(time).append(")").toString();
		}
	}
}
