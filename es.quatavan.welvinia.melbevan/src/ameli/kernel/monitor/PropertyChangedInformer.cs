/*
 * Holds a property change that is tied to neither an agent nor a conversation, with its timestamp,
 * until it is reported. The constructor stores the layer, the name, the value and the time.
 * inform() calls the three-argument changedPropertyValue on the layer's eInstitutionMonitor.
 * getDebugMessage() formats the call.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informChangedProperty", "(Ljava.lang.String;Ljava.lang.Object;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class PropertyChangedInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string propertyName;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal object propertyValue;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		[LineNumberTable(1241)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal PropertyChangedInformer(MonitorLayer layer, string name, object value, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			propertyName = name;
			propertyValue = value;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			164, 111, 191, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The call passes only name, value and time, so the monitor's overload without an
			// agent or conversation parameter is the one chosen.
			monitorLayer.eInstitutionMonitor.changedPropertyValue(propertyName, propertyValue, time);
		}


		[LineNumberTable(1260)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// This shares the "changedPropertyValue(" prefix with the agent and conversation
			// informers. It has one argument fewer: name "size", value 2 and time 10 give
			// "changedPropertyValue(size,2,10)".
			return new StringBuilder().append("changedPropertyValue(").append(propertyName).append(",").append(propertyValue).append(",").append(time).append(")").toString();
		}
	}
}
