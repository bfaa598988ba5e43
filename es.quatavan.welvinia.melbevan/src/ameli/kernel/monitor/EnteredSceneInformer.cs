/*
 * Describes an agent entering a scene that belongs to a parent conversation, and delivers that
 * event when inform() runs. The constructor captures the layer, the parent conversation, the
 * scene's conversation, the agent and the time. inform() hands the four event values to
 * enteredScene on the layer's eInstitutionMonitor. getDebugMessage() shows the same arguments, in
 * the same order, as a call string.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informEnteredScene", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class EnteredSceneInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute parentConversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute conversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal AgentAttribute agent;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		/// <summary>
		/// The parent and the scene conversation share the type ConversationAttribute, so swapping
		/// them at a call site still compiles. The parent must come before the scene's own
		/// conversation.
		/// </summary>
		[LineNumberTable(277)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EnteredSceneInformer(MonitorLayer layer, ConversationAttribute parentAttribute, ConversationAttribute conversationAttribute, AgentAttribute agentAttribute, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			parentConversation = parentAttribute;
			conversation = conversationAttribute;
			agent = agentAttribute;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			160, 171, 159, 9
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The arguments keep the order parent, conversation, agent, time, which matches the
			// order the constructor filled them in.
			monitorLayer.eInstitutionMonitor.enteredScene(parentConversation, conversation, agent, time);
		}


		[LineNumberTable(295)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// With time 9 and a null agent, the text reads "enteredScene(", then the parent's
			// text, a comma, the conversation's text, and ",null,9)".
			return new StringBuilder().append("enteredScene(").append(parentConversation).append(",").append(conversation).append(",").append(agent).append(",").append(time).append(")").toString();
		}
	}
}
