using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	/// <summary>
	/// A question to the institution; a ReplyEvent answers it.
	/// </summary>
	public interface QueryEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
	{
	}
}
