/*
 * Holds one property change on a conversation until the monitor layer reports it. The constructor
 * records the layer, the conversation, the property name and value, and the time. inform()
 * forwards the four event values to the eInstitutionMonitor overload of changedPropertyValue that
 * accepts a ConversationAttribute. getDebugMessage() prints the matching call.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informChangedProperty", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;Ljava.lang.String;Ljava.lang.Object;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class ConversationPropertyChangedInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute conversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string propertyName;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal object propertyValue;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		/// <summary>
		/// The base class receives the layer and null. The layer is also kept in monitorLayer,
		/// which is the only route inform() has to the monitor.
		/// </summary>
		[LineNumberTable(1197)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ConversationPropertyChangedInformer(MonitorLayer layer, ConversationAttribute conversationAttribute, string name, object value, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			conversation = conversationAttribute;
			propertyName = name;
			propertyValue = value;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			164, 67, 191, 9
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// If the layer's eInstitutionMonitor is null when this runs, the call throws a
			// NullReferenceException.
			monitorLayer.eInstitutionMonitor.changedPropertyValue(conversation, propertyName, propertyValue, time);
		}


		[LineNumberTable(1216)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// The prefix is the same one the agent and world-less property informers use, so only
			// the first argument's text tells these log lines apart. For example, time 250 ends
			// the text with ",250)".
			return new StringBuilder().append("changedPropertyValue(").append(conversation).append(",").append(propertyName).append(",").append(propertyValue).append(",").append(time).append(")").toString();
		}
	}
}
