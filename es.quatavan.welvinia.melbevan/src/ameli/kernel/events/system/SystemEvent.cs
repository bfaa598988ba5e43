using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// An event of the institution itself (not of a scene or a transition).
	/// </summary>
	public interface SystemEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
	{
	}
}
