using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// An event about a transition.
	/// </summary>
	public interface TransitionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
	{
	}
}
