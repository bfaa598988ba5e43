/*
 * Holds a change to a named world property with its time, until it is reported. The constructor
 * stores the layer, the name, the value and the time. inform() calls changedWorldPropertyValue on
 * the layer's eInstitutionMonitor. getDebugMessage() builds the matching text. A distinct prefix
 * keeps these lines apart from the other property-change informers.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informChangedWorldProperty", "(Ljava.lang.String;Ljava.lang.Object;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class WorldPropertyChangedInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string propertyName;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal object propertyValue;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		/// <summary>
		/// The base class gets the layer and null. The layer is also kept here so that inform() can
		/// reach the monitor later.
		/// </summary>
		[LineNumberTable(1379)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal WorldPropertyChangedInformer(MonitorLayer layer, string name, object value, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			propertyName = name;
			propertyValue = value;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			164, 249, 191, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			// The world variant takes only name, value and time, in that order, with no agent or
			// conversation.
			monitorLayer.eInstitutionMonitor.changedWorldPropertyValue(propertyName, propertyValue, time);
		}


		[LineNumberTable(1398)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// Name "temp", value null and time 1 give "changedWorldPropertyValue(temp,null,1)".
			return new StringBuilder().append("changedWorldPropertyValue(").append(propertyName).append(",").append(propertyValue).append(",").append(time).append(")").toString();
		}
	}
}
