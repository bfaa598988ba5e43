/*
 * Holds one change of a named property on an agent until it is reported to the layer's
 * eInstitutionMonitor. The constructor stores the layer, the agent, the property name and value,
 * and a timestamp. inform() passes the four event values on to changedPropertyValue in that order.
 * getDebugMessage() renders the same call as text.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informChangedProperty", "(Les.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;Ljava.lang.String;Ljava.lang.Object;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class AgentPropertyChangedInformer : MonitorLayer.EventInformer
	{
		/// <summary>
		/// The constructor sets these fields, and no other shown code assigns them.
		/// </summary>
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal AgentAttribute agent;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string propertyName;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal object propertyValue;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		[LineNumberTable(1152)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AgentPropertyChangedInformer(MonitorLayer layer, AgentAttribute agentAttribute, string name, object value, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			agent = agentAttribute;
			propertyName = name;
			propertyValue = value;
			time = eventTime;
		}


		/// <summary>
		/// Reads eInstitutionMonitor from the layer when this runs, not when the informer was
		/// built, so whichever monitor the layer holds at that moment receives the event.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			164, 22, 191, 9
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			monitorLayer.eInstitutionMonitor.changedPropertyValue(agent, propertyName, propertyValue, time);
		}


		[LineNumberTable(1171)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// Java's StringBuilder writes a null reference as "null". With name "color", value 5
			// and time 1000, this yields "changedPropertyValue(" plus the agent's text, then
			// ",color,5,1000)".
			return new StringBuilder().append("changedPropertyValue(").append(agent).append(",").append(propertyName).append(",").append(propertyValue).append(",").append(time).append(")").toString();
		}
	}
}
