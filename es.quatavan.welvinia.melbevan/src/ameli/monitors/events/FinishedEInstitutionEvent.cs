	
/*
 * Marks the end of an eInstitution as a monitor event with no state of its own. Every constructor
 * forwards its arguments to EInstitutionMonitorEvent, whose equality, hashing and text form it
 * keeps.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedEInstitutionEvent : EInstitutionMonitorEvent
	{
		/// <summary>
		/// Takes the stamp explicitly, since there is no untimed form.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 35, 139 })]
		public FinishedEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution):base(timeStamp, platform, federation, eInstitution)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 134 })]
		public FinishedEInstitutionEvent():base()
		{
		}

		/// <summary>
		/// Copy constructor, and the base does all the copying.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 48, 135 })]
		public FinishedEInstitutionEvent(FinishedEInstitutionEvent event_):base(event_)
		{
		}
	}
}
