/*
 * Reports that a normative position was added, passing only the position object, with no timestamp
 * or agent. The constructor keeps the layer and the position. inform() hands the position to
 * normativePositionAdded on the layer's eInstitutionMonitor. getDebugMessage() wraps the
 * position's text in the call name.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informNormativePositionAdded", "(Les.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class NormativePositionAddedInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal NormativePosition position;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		[LineNumberTable(1418)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal NormativePositionAddedInformer(MonitorLayer layer, NormativePosition normativePosition) : base(layer, null)
		{
			monitorLayer = layer;
			position = normativePosition;
		}


		/// <summary>
		/// Unlike the other informers, this one forwards no time value. The monitor gets only the
		/// position reference stored at construction.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			165, 32, 150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			monitorLayer.eInstitutionMonitor.normativePositionAdded(position);
		}


		[LineNumberTable(1436)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			// A null position gives "normativePositionAdded(null)". Otherwise, the position's own
			// string form is placed between the parentheses.
			return new StringBuilder().append("normativePositionAdded(").append(position).append(")").toString();
		}
	}
}
