/*
 * Defines a federation monitor event type with no fields of its own, and every constructor
 * forwards to the base. Besides a copy constructor for its own type, one constructor takes any
 * federation monitor event and passes it to the base.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedFederationEvent : FederationMonitorEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			29,
			137
		})]
		public StartedFederationEvent(long timeStamp, string platform, string federation) : base(timeStamp, platform, federation)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			14,
			134
		})]
		public StartedFederationEvent() : base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			41,
			135
		})]
		public StartedFederationEvent(StartedFederationEvent @event) : base(@event)
		{
		}
		/// <summary>
		/// Accepts any federation monitor event as the source, and the base constructor decides
		/// what is taken from it.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			52,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StartedFederationEvent(FederationMonitorEvent @event) : base(@event)
		{
		}
	}
}
