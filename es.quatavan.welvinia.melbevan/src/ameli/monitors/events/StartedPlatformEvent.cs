/*
 * Defines a platform monitor event type with no fields of its own, and every constructor forwards
 * to the base. Besides a copy constructor for its own type, one constructor takes any platform
 * monitor event and passes it to the base.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedPlatformEvent : PlatformMonitorEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			26,
			136
		})]
		public StartedPlatformEvent(long timeStamp, string platform) : base(timeStamp, platform)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			14,
			134
		})]
		public StartedPlatformEvent() : base()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			38,
			135
		})]
		public StartedPlatformEvent(StartedPlatformEvent @event) : base(@event)
		{
		}
		/// <summary>
		/// Accepts any platform monitor event as the source, and the base constructor decides what
		/// is taken from it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			49,
			135
		})]
		public StartedPlatformEvent(PlatformMonitorEvent @event) : base(@event)
		{
		}
	}
}
