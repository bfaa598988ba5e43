	
/*
 * An EInstitutionMonitorEvent subtype with no state of its own. Every constructor passes its
 * arguments to the base, so equality, hashing and the text form are the base's.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FederatedEInstitutionEvent : EInstitutionMonitorEvent
	{
		/// <summary>
		/// Timed form that forwards the stamp, platform, federation and eInstitution unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 33, 139 })]
		public FederatedEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution):base(timeStamp, platform, federation, eInstitution)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 15, 134 })]
		public FederatedEInstitutionEvent():base()
		{
		}

		/// <summary>
		/// Copy constructor, and the base does all the copying.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 46, 135 })]
		public FederatedEInstitutionEvent(FederatedEInstitutionEvent event_):base(event_)
		{
		}
	}
}
