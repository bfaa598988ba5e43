using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	/// <summary>
	/// An event of the institution runtime; it carries the time stamp of its MELBEVAN event.
	/// </summary>
	public interface EInstitutionEvent : global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
	}
}
