/*
 * Defines an institution monitor event type with no fields of its own, and every constructor
 * forwards to the base. Besides a copy constructor for its own type, one constructor takes any
 * institution monitor event and passes it to the base.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedEInstitutionEvent : EInstitutionMonitorEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			30,
			139
		})]
		public StartedEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution) : base(timeStamp, platform, federation, eInstitution)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			14,
			134
		})]
		public StartedEInstitutionEvent() : base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42,
			135
		})]
		public StartedEInstitutionEvent(StartedEInstitutionEvent @event) : base(@event)
		{
		}
		/// <summary>
		/// Accepts any institution monitor event, so an event of another subtype can be the source.
		/// The base constructor decides what is taken from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			53,
			135
		})]
		public StartedEInstitutionEvent(EInstitutionMonitorEvent @event) : base(@event)
		{
		}
	}
}
