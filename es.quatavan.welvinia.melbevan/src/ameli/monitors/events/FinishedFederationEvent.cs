	
/*
 * A FederationMonitorEvent subtype with no fields of its own, so only its type sets it apart. It
 * inherits federation-aware equality, hashing and text output unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedFederationEvent : FederationMonitorEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 34, 137 })]
		public FinishedFederationEvent(long timeStamp, string platform, string federation):base(timeStamp, platform, federation)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 134 })]
		public FinishedFederationEvent():base()
		{
		}

		/// <summary>
		/// Copy constructor, where the base chain copies the federation name and the earlier
		/// fields.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 47, 135 })]
		public FinishedFederationEvent(FinishedFederationEvent event_):base(event_)
		{
		}
	}
}
