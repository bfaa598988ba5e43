/*
 * Reports that a normative position was removed, carrying just the position and no time. The
 * constructor stores the layer and the position. inform() calls normativePositionRemoved on the
 * layer's eInstitutionMonitor. getDebugMessage() renders that call with the position's text. It
 * mirrors the added informer except for the monitor method and the prefix.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informNormativePositionRemoved", "(Les.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class NormativePositionRemovedInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal NormativePosition position;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		[LineNumberTable(1455)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NormativePositionRemovedInformer(MonitorLayer layer, NormativePosition normativePosition) : base(layer, null)
		{
			monitorLayer = layer;
			position = normativePosition;
		}


		/// <summary>
		/// The monitor is reached through monitorLayer when this runs, so it is the layer's current
		/// eInstitutionMonitor that receives the removal.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			165, 69, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			monitorLayer.eInstitutionMonitor.normativePositionRemoved(position);
		}


		[LineNumberTable(1473)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// A null position is written as "null", so the output is
			// "normativePositionRemoved(null)".
			return new StringBuilder().append("normativePositionRemoved(").append(position).append(")").toString();
		}
	}
}
