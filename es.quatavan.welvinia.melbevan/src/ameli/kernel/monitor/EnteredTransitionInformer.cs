/*
 * Carries an entry into a transition, made from a parent conversation into a conversation with an
 * accompanying string, until it is reported. The constructor stores the layer, both conversations,
 * the text and the time. inform() forwards these to enteredTransition on the layer's
 * eInstitutionMonitor. getDebugMessage() writes the call as readable text.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informEnteredTransition", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Ljava.lang.String;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class EnteredTransitionInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute parentConversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute conversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string text;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;

		/// <summary>
		/// Both conversation parameters have the same type, so argument order is not checked by the
		/// compiler. The parent comes first, then the conversation being entered.
		/// </summary>
		[LineNumberTable(231)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EnteredTransitionInformer(MonitorLayer layer, ConversationAttribute parentAttribute, ConversationAttribute conversationAttribute, string value, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			parentConversation = parentAttribute;
			conversation = conversationAttribute;
			text = value;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			160, 125, 159, 9
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The monitor is read from the layer at call time rather than stored here, so the
			// informer depends on monitorLayer staying usable.
			monitorLayer.eInstitutionMonitor.enteredTransition(parentConversation, conversation, text, time);
		}


		[LineNumberTable(249)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// A null text is written as "null". For time 7, the message ends ",null,7)".
			return new StringBuilder().append("enteredTransition(").append(parentConversation).append(",").append(conversation).append(",").append(text).append(",").append(time).append(")").toString();
		}
	}
}
