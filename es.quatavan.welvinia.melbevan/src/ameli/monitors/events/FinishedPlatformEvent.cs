	
/*
 * A PlatformMonitorEvent subtype with no fields of its own. Each constructor forwards to the base,
 * so only its type sets it apart from other platform events.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedPlatformEvent : PlatformMonitorEvent
	{
		/// <summary>
		/// Takes the stamp explicitly, since there is no untimed form.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 31, 136 })]
		public FinishedPlatformEvent(long timeStamp, string platform):base(timeStamp, platform)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 134 })]
		public FinishedPlatformEvent():base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 44, 135 })]
		public FinishedPlatformEvent(FinishedPlatformEvent event_):base(event_)
		{
		}
	}
}
